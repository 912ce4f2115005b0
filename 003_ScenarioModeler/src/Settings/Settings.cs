/*
 * Declares a configuration section whose type and path attributes are both required, so loading an
 * element that lacks either one fails. XmlManagerTool reuses the section unchanged.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Security.Cryptography;



namespace Scenario.Modeler.Settings
{
	/// <summary>
	/// Base class for tool config sections.
	/// </summary>
	public class ToolSection : ConfigurationSection
	{		
		[ConfigurationProperty("type",IsRequired=true)]
		public String Type
		{
			get
			{
				return (string)this["type"];
			}
			set
			{
				this["type"] = value;
			}
		}
		[ConfigurationProperty("path",IsRequired=true)]
		public String Path
		{
			get
			{
				return (string)this["path"];
			}
			set
			{
				this["path"] = value;
			}
		}
	}
	public class XmlManagerTool : ToolSection
	{

	}
}
