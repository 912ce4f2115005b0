/*
 * Maps a DataType element to an object and back: its Key and Type attributes, a Description
 * child's text and a list of enumeration values. Parse resets every field before reading, and
 * GetXMLNode writes each part even when empty.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowDataTypes
{
	using System;
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	

	/// <summary>
	/// This XML access class implement the Write and Read from XML of a data type
	/// The following schema show the XML tag implemented
	/// 
	/// <DataType Key="MDT-001" Type="STRING">
	/// 	<Description />
	/// 	<EnumerationValues />	
	/// </DataType>
	/// 
	/// </summary>
	public class XMLDataType : XMLObject
	{

		#region CONSTANT
		
		public const string MAIN_NODE = "DataType";
		private const string KEY_ATTRIBUTE = "Key";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string DESCRIPTION_NODE = "Description";
		/// <summary>
		/// These public strings are type names for callers to compare with Type; nothing in this
		/// class reads them.
		/// </summary>
		public const string PARTICIPANTS_DATATYPE = "Partecipants";
		public const string WORKFLOWPROCESSES_DATATYPE = "WorkflowProcesses";
		public const string SUBFLOWEXECUTION_DATATYPE = "SubflowExecution";
		public const string NUMBER_DATATYPE = "Number";
		
		#endregion //CONSTANT
		
		#region ATTRIBUTS

		private	string	sKey;//			xs:string #REQUIRED 
		private string	sType;//		xs:string #REQUIRED
		private string	sDescription;//	string
		private	XMLEnumerationValues	enumerationValues;//		XMLEnumerationValues
		
		#endregion //ATTRIBUTS
		
		#region CONSTRUCTORS
		
		public XMLDataType ()
		{
			Init();
		}	// XMLDataType

		/// <summary>
		/// Parse calls Init before reading, so this constructor also starts from empty defaults.
		/// </summary>
		public XMLDataType (System.Xml.XmlNode nodeList)
		{
			Parse(nodeList);
		}	// XMLDataType

		#endregion //CONSTRUCTORS
		
		#region PUBLIC PROPERTIES
		public XMLEnumerationValues XMLEnumerationValues
		{
			get {
				return enumerationValues;
			}
			set {
				enumerationValues = value;
			}
		}

		public string Key
		{
			get {
				return sKey;
			}
			set {
				sKey = value;
			}
		}

		public string Type
		{
			get {
				return sType;
			}
			set {
				sType = value;
			}
		}
		
		public string Description
		{
			get {
				return sDescription;
			}
			set {
				sDescription = value;
			}
		}
		#endregion // PUBLIC PROPERTIES
		
		#region PUBLIC METOD

		/// <summary>
		/// enumerationValues is created here, so it is never null after Init or Parse, and
		/// GetXMLNode can call it without a check.
		/// </summary>
		public override void Init()
		{
			sKey = string.Empty;	
			sType = string.Empty;	
			sDescription = string.Empty;	
			enumerationValues = new XMLEnumerationValues();	
		}
		
		public override void Parse (System.Xml.XmlNode nodeList)
		{
			Init();
			XmlNode n;
			// Attributes other than Key and Type are ignored; if one repeats, the last value read
			// wins.
			for (int i=0; i<nodeList.Attributes.Count; i++)
			{
				//Node
				n = nodeList.Attributes.Item(i);
				switch (n.Name)
				{
					case KEY_ATTRIBUTE:
						sKey = n.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = n.InnerText;
						break;
				}
			}//for
			for (int i=0; i<nodeList.ChildNodes.Count; i++)
			{
				n = nodeList.ChildNodes[i];
				switch (n.Name)
				{
					case DESCRIPTION_NODE:
						sDescription = n.InnerText;
						break;
					// The enumeration child is parsed into the list Init just created rather than
					// into a new object.
					case XMLEnumerationValues.MAIN_NODE:
						enumerationValues.Parse(n);
						break;
				}
			}//for
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode (MAIN_NODE);
			
			node.AddAttribute(new XMLAttribute (KEY_ATTRIBUTE, sKey));
			node.AddAttribute(new XMLAttribute (TYPE_ATTRIBUTE, sType));

			// The Description node is written even when the text is empty.
			node.AddNode(new XMLNode (DESCRIPTION_NODE, sDescription));
			node.AddNode(enumerationValues.GetXMLNode());
			
			return node;
		}
	
		#endregion // PUBLIC METOD
			
	}
}
