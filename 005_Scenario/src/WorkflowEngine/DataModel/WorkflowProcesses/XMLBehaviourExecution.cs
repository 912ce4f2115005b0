/*
 * Holds an activity's Execution element: the Mode and Type attributes, the text of a Report child,
 * and a nested script object. Parse clears every field with Init, then reads matching attributes
 * and children by exact name and hands the script element to XMLScript.Parse. GetXMLNode writes
 * the same shape back: both attributes, the Report child even when empty, then the script's node.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the execution behaviour
	/// 
	/// <Execution Mode="" Type="">
	/// 	<Report />
	/// 	<Script />
	/// </Execution>
	/// 
	/// </summary>
	public class XMLBehaviourExecution : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Execution";
		private const string MODE_ATTRIBUTE = "Mode";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string REPORT_NODE = "Report";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sMode;
		private string	sType;
		private string	sReport;
		private XMLScript	vScript;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLBehaviourExecution()
		{
			Init();
		}

		public XMLBehaviourExecution(XmlNode node)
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

		public string Type
		{
			get {
				return sType;
			}
			set {
				sType = value;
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

		public XMLScript XMLScript
		{
			get {
				return vScript;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sMode = string.Empty;
			sType = string.Empty;
			sReport = string.Empty;
			// After Init the script is never null, so GetXMLNode calls it without a check; the
			// XMLScript property has no setter and only hands out this instance.
			vScript = new XMLScript();
		}

		public override void Parse(XmlNode node2Parse)
		{
			Init();
			XmlNode node;
			// Names are compared exactly, case included. An unknown attribute is skipped, and a
			// missing one keeps the empty string from Init.
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case MODE_ATTRIBUTE:
						sMode = node.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = node.InnerText;
						break;
				}
			}
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					// InnerText joins all text under Report, so any markup inside it is flattened
					// into one string. If Report appears more than once, the last one wins.
					case REPORT_NODE:
						sReport = node.InnerText;
						break;
					case XMLScript.MAIN_NODE:
						vScript.Parse(node);
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(MODE_ATTRIBUTE, sMode));
			node.AddAttribute(new XMLAttribute(TYPE_ATTRIBUTE, sType));
			node.AddNode(new XMLNode(REPORT_NODE, sReport));
			node.AddNode(vScript.GetXMLNode());
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
