/*
 * Reads and writes one formal parameter as a Parameter element. Its name, type, binding and
 * mandatory flag are attributes, and its value is the element's text. Parse resets every field
 * through Init first, so an attribute missing from the node leaves its field empty, or false for
 * the mandatory flag. GetXMLNode always writes all four attributes.
 */
namespace Scenario.WorkflowEngine.DataModel.Common
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of a formal parameter
	/// Bind names the workflow attribute the parameter is bound to.
	/// 
	/// <Parameter Name="" Type="" Bind="" Mandatory="YES">value</Parameter>
	/// 
	/// </summary>
	public class XMLFormalParameter : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Parameter";
		private const string NAME_ATTRIBUTE = "Name";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string BIND_ATTRIBUTE = "Bind";
		private const string MANDATORY_ATTRIBUTE = "Mandatory";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sName;
		private string	sType;
		private string	sBind;
		private bool	bMandatory;
		private string	sValue;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLFormalParameter()
		{
			Init();
		}

		public XMLFormalParameter(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string Name
		{
			get {
				return sName;
			}
			set {
				sName = value;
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

		public string Bind
		{
			get {
				return sBind;
			}
			set {
				sBind = value;
			}
		}

		/// <summary>
		/// Read-only, so the flag can be set only by parsing a node.
		/// </summary>
		public bool Mandatory
		{
			get {
				return bMandatory;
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
			sName = string.Empty;
			sType = string.Empty;
			sBind = string.Empty;
			bMandatory = false;
			sValue = string.Empty;
		}

		/// <summary>
		/// Attributes are matched by exact, case-sensitive name. Any other attribute is ignored.
		/// </summary>
		public override void Parse(XmlNode node2Parse)
		{
			Init();
			XmlNode node;
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case NAME_ATTRIBUTE:
						sName = node.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = node.InnerText;
						break;
					case BIND_ATTRIBUTE:
						sBind = node.InnerText;
						break;
					case MANDATORY_ATTRIBUTE:
						// Only the exact text "YES" counts as mandatory. For example, "yes", "Yes"
						// and "1" all give false.
						bMandatory = node.InnerText == "YES";
						break;
				}
			}
			// The value is the element's InnerText, so text nested in child elements is
			// concatenated into it.
			sValue = node2Parse.InnerText;
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE, sValue);
			node.AddAttribute(new XMLAttribute(NAME_ATTRIBUTE, sName));
			node.AddAttribute(new XMLAttribute(TYPE_ATTRIBUTE, sType));
			node.AddAttribute(new XMLAttribute(BIND_ATTRIBUTE, sBind));
			// Writing "YES" or "NO" means a parsed node round-trips to the same flag.
			node.AddAttribute(new XMLAttribute(MANDATORY_ATTRIBUTE, bMandatory ? "YES" : "NO"));
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
