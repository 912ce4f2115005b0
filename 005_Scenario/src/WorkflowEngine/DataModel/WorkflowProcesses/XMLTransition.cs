namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of a transition
	/// From and To are activity names ("Start", "End" included); Value is the result of the
	/// From activity that selects this transition.
	/// 
	/// <Transition From="" To="" Value="" />
	/// 
	/// </summary>
	public class XMLTransition : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Transition";
		private const string FROM_ATTRIBUTE = "From";
		private const string TO_ATTRIBUTE = "To";
		private const string VALUE_ATTRIBUTE = "Value";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sFrom;
		private string	sTo;
		private string	sValue;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLTransition()
		{
			Init();
		}

		public XMLTransition(XmlNode node)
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
			sFrom = string.Empty;
			sTo = string.Empty;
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
					case FROM_ATTRIBUTE:
						sFrom = node.InnerText;
						break;
					case TO_ATTRIBUTE:
						sTo = node.InnerText;
						break;
					case VALUE_ATTRIBUTE:
						sValue = node.InnerText;
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(FROM_ATTRIBUTE, sFrom));
			node.AddAttribute(new XMLAttribute(TO_ATTRIBUTE, sTo));
			node.AddAttribute(new XMLAttribute(VALUE_ATTRIBUTE, sValue));
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
