/*
 * Reads and writes the Start element of an activity's behaviour: the Mode and OnlyOne attributes
 * plus a Report child, all kept as plain strings. Parse resets them to empty through Init and
 * fills in only what it finds by exact name. GetXMLNode writes all three back in the same layout,
 * so a round trip turns an absent attribute or Report into an empty one.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the start behaviour
	/// 
	/// <Start Mode="" OnlyOne="">
	/// 	<Report />
	/// </Start>
	/// 
	/// </summary>
	public class XMLBehaviourStart : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Start";
		private const string MODE_ATTRIBUTE = "Mode";
		private const string ONLYONE_ATTRIBUTE = "OnlyOne";
		private const string REPORT_NODE = "Report";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sMode;
		/// <summary>
		/// Stored as raw text; nothing here checks or converts it to a boolean.
		/// </summary>
		private string	sOnlyOne;
		private string	sReport;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLBehaviourStart()
		{
			Init();
		}

		public XMLBehaviourStart(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string Mode
		{
			get {
				return sMode;
			}
			set {
				sMode = value;
			}
		}

		public string OnlyOne
		{
			get {
				return sOnlyOne;
			}
			set {
				sOnlyOne = value;
			}
		}

		public string Report
		{
			get {
				return sReport;
			}
			set {
				sReport = value;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sMode = string.Empty;
			sOnlyOne = string.Empty;
			sReport = string.Empty;
		}

		public override void Parse(XmlNode node2Parse)
		{
			// Resetting first keeps values from an earlier parse from surviving when the new node
			// lacks them.
			Init();
			XmlNode node;
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case MODE_ATTRIBUTE:
						sMode = node.InnerText;
						break;
					case ONLYONE_ATTRIBUTE:
						sOnlyOne = node.InnerText;
						break;
				}
			}
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					// With several Report children, the last one read wins.
					case REPORT_NODE:
						sReport = node.InnerText;
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(MODE_ATTRIBUTE, sMode));
			node.AddAttribute(new XMLAttribute(ONLYONE_ATTRIBUTE, sOnlyOne));
			node.AddNode(new XMLNode(REPORT_NODE, sReport));
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
