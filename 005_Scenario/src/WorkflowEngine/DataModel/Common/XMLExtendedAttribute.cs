using System;
using System.Xml;

using bOS.XML.Data;
using bOS.XML;


namespace Scenario.WorkflowEngine.DataModel.Common
{
	#region XMLExtendedAttribute

	/// <summary>
	/// XMLExtendedAttribute extend from XMLObject.
	/// </summary>
	public class XMLExtendedAttribute : XMLObject
	{
		public XMLExtendedAttribute()
		{
			Init();		
		}
				
		/// <summary> 
		/// Costructor to parse the node
		/// </summary>
		/// <param name="node"> Node to parse</param> 
		public XMLExtendedAttribute(XmlNode node)
		{
			Parse(node);
		}
		

		/// <summary> 
		/// Costructor with name and value
		/// </summary>
		/// <param name="_Name"> Attribute name</param> 
		/// <param name="_Value"> Attribute value</param> 
		public XMLExtendedAttribute(string _Name, string _Value)
		{
			// Init is not called here, so InnerValue stays null until it is set or the node is
			// parsed.
			sName = _Name; 
			sValue= _Value;
		}
		
		public string Name
		{
			set{ sName = value; }
			get{ return sName; }
		}

		public string InnerValue
		{
			set{ sInnerValue = value; }
			get{ return sInnerValue; }
		}

        public string Value
        {
            set { sValue = value; }
            get { return sValue; }
        }

		/// <summary> 
		/// Init all the propeties of the class with the default values 
		/// </summary>		
		public override void Init()
		{
			sName               = string.Empty;
            sValue               = string.Empty;
			sInnerValue          = string.Empty;

		}

		/// <summary> 
		/// Parse the node given as parameter.
		/// This method initializes all the propeties of the class.
		/// </summary>
		/// <param name="node2Parse"> node to parse.</param> 
		public override void Parse(XmlNode node2Parse)
		{
			// Unlike XMLRole, Parse does not call Init first, so a missing Name or Value attribute
			// keeps the value from before the call.
			XmlNode node;
			
			for( int i=0; i< node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch( node.Name)
				{
					case NAME_ATTRIBUTE:
						sName = node.InnerText;
						break;
					case VALUE_ATTRIBUTE:    
						sValue = node.InnerText;
						break;

				}//Switch
			}//for
			// InnerText joins the text of every descendant, so the node's element content is
			// flattened into one string.
			sInnerValue = node2Parse.InnerText; 
		}
		/// <summary> Return the XMLNode corresponding to the current class </summary>
		/// <returns> Current class node </returns>		
		public override XMLNode GetXMLNode()
		{
			XMLNode vNode = new XMLNode( MAIN_NODE );
			// Both attributes are written even when they are empty, and the text set below becomes
			// the element content.
			vNode.AddAttribute( new XMLAttribute( NAME_ATTRIBUTE ,sName) );
			vNode.AddAttribute( new XMLAttribute( VALUE_ATTRIBUTE, sValue) );
			vNode.SetValue(sInnerValue); 
			return vNode;
		}
		
		public const string MAIN_NODE					= "ExtendedAttribute";
		private const string NAME_ATTRIBUTE				= "Name";
		private const string VALUE_ATTRIBUTE			= "Value";
		
		private string	sName;

        /// <summary>
        /// This field is public and shares its data with InnerValue, so writing either one changes
        /// what GetXMLNode emits.
        /// </summary>
        public string sInnerValue;
		
        private string sValue;
	}
	#endregion


	
}
