/*
 * Abstract base for objects that read and write themselves as XML. A subclass implements
 * Parse(XmlNode) to fill itself from an element and GetXMLNode to build an XMLNode tree. The base
 * loads a string or file into an XmlDocument and passes the root element to Parse. Output always
 * goes through GetXMLNode().GetXML, not through this object's own inherited XMLNode fields.
 * Failures come back as bOSException.
 */
using System;
using System.Xml;

namespace bOS.XML.Data
{
	public abstract class XMLObject : XMLNode
	{
		public XMLObject() : base() 
		{
		}

		/// <summary>
		/// Not called anywhere in this class.
		/// </summary>
		public abstract void Init();

		public abstract void Parse(XmlNode node);

		public abstract XMLNode GetXMLNode();

		public virtual void Parse(string sXml)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(sXml);
				// The root element, past any XML declaration or comment before it.
				XmlNode node = doc.DocumentElement;

				Parse(node);
			}
			catch(XmlException e)
			{
				// Any other exception, including one thrown by a subclass's Parse, is rethrown as
				// a bOSException that keeps only the message.
				throw new bOS.Exception.bOSException("Impossible to parse XML." + e.Message);
			}
			catch (System.Exception e)
			{
				throw new bOS.Exception.bOSException(e.Message);
			}
		}

		public virtual string GetXML()
		{
			return this.GetXMLNode().GetXML(false, 0);
		}

		public string GetXML(bool bIndent, int iLevel)
		{
			return this.GetXMLNode().GetXML(bIndent, iLevel);
		}

		public void Load(string sFileName)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(sFileName);
				XmlNode node = doc.DocumentElement;

				Parse(node);
			}
			catch(XmlException)
			{
				// These wrappers drop the original exception's message. A missing file is reported
				// separately, but a missing directory falls through to the generic case.
				throw new bOS.Exception.bOSException("Impossible to parse XML");
			}

			catch(System.IO.FileNotFoundException)
			{
				throw new bOS.Exception.bOSException("Impossible to find XML file");
			}

			catch (System.Exception)
			{
				throw new bOS.Exception.bOSException("Unknow Err.");
			}
		}

		public void Save(string sFileName)
		{
			try
			{
				// File.CreateText overwrites an existing file. The output is indented with tabs
				// from level 0 and uses CRLF line breaks.
				using (System.IO.StreamWriter writer = System.IO.File.CreateText(sFileName))
				{
					writer.Write(GetXML(true, 0));
					writer.Flush();
					writer.Close();
				}
			}
			catch(System.IO.IOException)
			{
				throw new bOS.Exception.bOSException("Impossible to save XML file");
			}

			catch (System.Exception)
			{
				throw new bOS.Exception.bOSException("Unknow Err.");
			}
		}
	}
}
