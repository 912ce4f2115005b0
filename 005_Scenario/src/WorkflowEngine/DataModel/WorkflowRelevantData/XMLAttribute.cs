/*
 * Maps one piece of workflow relevant data to an Attribute element: its Name attribute is the key
 * and its text content is the value. Parse resets both to empty, reads Name, and takes the value
 * from the element's whole inner text. GetXMLNode builds the element back with the value as text.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowRelevantData
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of a workflow relevant data
	/// 
	/// <Attribute Name="">value</Attribute>
	/// 
	/// </summary>
	public class XMLAttribute : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Attribute";
		private const string NAME_ATTRIBUTE = "Name";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sName;
		private string	sValue;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLAttribute()
		{
			Init();
		}

		public XMLAttribute(XmlNode node)
		{
			Parse(node);
		}

		/// <summary>
		/// This constructor skips Init, so a null argument stays null instead of becoming empty.
		/// </summary>
		public XMLAttribute(string _Name, string _Value)
		{
			sName = _Name;
			sValue = _Value;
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
					case NAME_ATTRIBUTE:
						sName = node.InnerText;
						break;
				}
			}
			// InnerText joins the text of every descendant, so any child elements inside Attribute
			// are dropped and only their text kept.
			sValue = node2Parse.InnerText;
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE, sValue);
			// Fully qualified because this class is itself named XMLAttribute and would otherwise
			// be picked instead of the library's attribute type.
			node.AddAttribute(new bOS.XML.XMLAttribute(NAME_ATTRIBUTE, sName));
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
