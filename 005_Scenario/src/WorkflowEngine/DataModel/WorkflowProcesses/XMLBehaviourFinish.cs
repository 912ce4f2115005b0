namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the finish behaviour
	/// The following schema show the XML tag implemented
	/// 
	/// <Finish Mode="">
	/// 	<Report />
	/// </Finish>
	/// 
	/// </summary>
	public class XMLBehaviourFinish : XMLObject
	{
		public const string MAIN_NODE = "Finish";
		private const string MODE_ATTRIBUTE = "Mode";
		private const string REPORT_NODE = "Report";		

		public const string	AUTOMATIC_MODE = "AUTOMATIC";
		public const string	MANUAL_MODE = "MANUAL";
		
		// Atributes
		private	string	sMode;//		xs:string #REQUIRED 
		private string	sReport;//		xs:string #REQUIRED

		#region CONSTRUCTORS
		public XMLBehaviourFinish()
		{
			Init();
		}	// XMLBehaviourFinish

		public XMLBehaviourFinish(XmlNode node)
		{
			Parse(node);
		}	// XMLBehaviourFinish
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
			sReport = string.Empty;
		} // Init
		
		/// <summary>
		/// Mode is read from the attribute and Report from child text. Either stays empty when
		/// missing. Mode is stored as given and is not checked against AUTOMATIC_MODE or
		/// MANUAL_MODE.
		/// </summary>
		public override void Parse (XmlNode node2Parse)
		{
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
				}
			} //for

			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					case REPORT_NODE:
						sReport = node.InnerText;
						break;
				}
			} //for
		} // Parse

		/// <summary>
		/// The Report element is always written, even when empty.
		/// </summary>
		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			
			node.AddAttribute (new XMLAttribute (MODE_ATTRIBUTE, sMode));
			node.AddNode (new XMLNode (REPORT_NODE, sReport));
			
			return node;
		} // GetXMLNode
		#endregion //PUBLIC METOD

	} // XMLBehaviourFinish
}
