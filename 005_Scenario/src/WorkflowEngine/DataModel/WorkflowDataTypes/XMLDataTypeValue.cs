/*
 * Reads and writes a single enumeration value as an EnumerationValue element holding only a Key
 * attribute. Parse resets the key to empty through Init before reading, so a node without Key
 * yields an empty key. The key has no setter, so it comes only from parsing.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowDataTypes
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of an enumeration value
	/// 
	/// <EnumerationValue Key="" />
	/// 
	/// </summary>
	public class XMLDataTypeValue : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "EnumerationValue";
		private const string KEY_ATTRIBUTE = "Key";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sKey;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLDataTypeValue()
		{
			Init();
		}

		public XMLDataTypeValue(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string Key
		{
			get {
				return sKey;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sKey = string.Empty;
		}

		/// <summary>
		/// Only the Key attribute is read, by exact name. Other attributes and any child content
		/// are dropped and are not written back.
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
					case KEY_ATTRIBUTE:
						sKey = node.InnerText;
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(KEY_ATTRIBUTE, sKey));
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
