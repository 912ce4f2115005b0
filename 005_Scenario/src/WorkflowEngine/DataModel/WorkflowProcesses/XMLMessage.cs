/*
 * Holds one message flow as two strings, read from and written to the From and To attributes of a
 * Message element. Parse resets both to empty before reading, and GetXMLNode always writes both,
 * so a message parsed without To is written back with To="".
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of a message flow
	/// From and To are activity names, "Start", "End" or a pool/lane label.
	/// 
	/// <Message From="" To="" />
	/// 
	/// </summary>
	public class XMLMessage : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Message";
		private const string FROM_ATTRIBUTE = "From";
		private const string TO_ATTRIBUTE = "To";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sFrom;
		private string	sTo;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLMessage()
		{
			Init();
		}

		public XMLMessage(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string From
		{
			get {
				return sFrom;
			}
			set {
				sFrom = value;
			}
		}

		public string To
		{
			get {
				return sTo;
			}
			set {
				sTo = value;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sFrom = string.Empty;
			sTo = string.Empty;
		}

		public override void Parse(XmlNode node2Parse)
		{
			// Reset first, so an attribute missing from node2Parse leaves its field empty instead
			// of keeping a value from an earlier Parse.
			Init();
			XmlNode node;
			// node2Parse must be an element: for other node types Attributes is null and this loop
			// throws. Attributes other than From and To are ignored.
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case FROM_ATTRIBUTE:
						sFrom = node.InnerText;
						break;
					case TO_ATTRIBUTE:
						sTo = node.InnerText;
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(FROM_ATTRIBUTE, sFrom));
			node.AddAttribute(new XMLAttribute(TO_ATTRIBUTE, sTo));
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
