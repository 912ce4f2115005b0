/*
 * Holds one Script element: Type and DataType come from its attributes and the value from its
 * text. Parse resets all three to empty before reading, and GetXMLNode always writes both
 * attributes, empty or not, with the value as the element's content.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the script of an execution
	/// The value is the element's text; an APPLICATION script holds a Function element's XML as text.
	/// 
	/// <Script Type="" DataType="">value</Script>
	/// 
	/// </summary>
	public class XMLScript : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Script";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string DATATYPE_ATTRIBUTE = "DataType";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sType;
		private string	sDataType;
		private string	sValue;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLScript()
		{
			Init();
		}

		public XMLScript(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string Type
		{
			get {
				return sType;
			}
			set {
				sType = value;
			}
		}

		public string DataType
		{
			get {
				return sDataType;
			}
			set {
				sDataType = value;
			}
		}

		public string Value
		{
			get {
				return sValue;
			}
			set {
				sValue = value;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sType = string.Empty;
			sDataType = string.Empty;
			sValue = string.Empty;
		}

		public override void Parse(XmlNode node2Parse)
		{
			Init();
			XmlNode node;
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case TYPE_ATTRIBUTE:
						sType = node.InnerText;
						break;
					case DATATYPE_ATTRIBUTE:
						sDataType = node.InnerText;
						break;
				}
			}
			// InnerText joins the text of every descendant, so markup inside Script is not kept:
			// <Script>a<b>c</b></Script> gives Value "ac". XML held in a script therefore has to
			// be present as text, not as child elements.
			sValue = node2Parse.InnerText;
		}

		public override XMLNode GetXMLNode()
		{
			// The value is written as the node's content rather than as an attribute, which is
			// where Parse reads it back from.
			XMLNode node = new XMLNode(MAIN_NODE, sValue);
			node.AddAttribute(new XMLAttribute(TYPE_ATTRIBUTE, sType));
			node.AddAttribute(new XMLAttribute(DATATYPE_ATTRIBUTE, sDataType));
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
