/*
 * Models a whole workflow element, either a definition or a running instance. It holds name,
 * process id and status attributes, a description text, and four child collections: activities,
 * relevant-data attributes, transitions and messages. Init gives every string an empty value and
 * every collection a new empty object, so none is null after construction or Parse. Parse fills
 * the strings from matching attributes and hands each recognised child element to the matching
 * collection's own Parse. GetXMLNode writes everything back in a fixed order, and the Add methods
 * extend the collections in place.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using XMLAttributes = Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of a workflow (definition or
	/// process instance)
	/// The following schema show the XML tag implemented
	/// 
	/// <Workflow Name="" ProcessId="" Status="">
	/// 	<Description />
	/// 	<Activities />
	/// 	<Attributes />
	/// 	<Transitions />
	/// 	<Messages />
	/// </Workflow>
	/// 
	/// </summary>
	public class XMLWorkflow : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Workflow";
		private const string NAME_ATTRIBUTE = "Name";
		private const string PROCESSID_ATTRIBUTE = "ProcessId";
		private const string STATUS_ATTRIBUTE = "Status";
		private const string DESCRIPTION_NODE = "Description";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sName;
		private string	sProcessId;
		private string	sStatus;
		private string	sDescription;
		private XMLActivities	vActivities;
		private XMLAttributes	vAttributes;
		private XMLTransitions	vTransitions;
		private XMLMessages	vMessages;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLWorkflow()
		{
			Init();
		}

		public XMLWorkflow(XmlNode node)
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

		/// <summary>
		/// ProcessId and Status have no setter, so they can only come from a parsed element. A
		/// workflow built with the default constructor keeps both empty.
		/// </summary>
		public string ProcessId
		{
			get {
				return sProcessId;
			}
		}

		public string Status
		{
			get {
				return sStatus;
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

		/// <summary>
		/// The collection setters replace the object outright. GetXMLNode calls through every
		/// collection without a null check, so each must be non-null when it runs.
		/// </summary>
		public XMLActivities XMLActivities
		{
			get {
				return vActivities;
			}
			set {
				vActivities = value;
			}
		}

		public XMLAttributes XMLAttributes
		{
			get {
				return vAttributes;
			}
			set {
				vAttributes = value;
			}
		}

		public XMLTransitions XMLTransitions
		{
			get {
				return vTransitions;
			}
			set {
				vTransitions = value;
			}
		}

		public XMLMessages XMLMessages
		{
			get {
				return vMessages;
			}
			set {
				vMessages = value;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sName = string.Empty;
			sProcessId = string.Empty;
			sStatus = string.Empty;
			sDescription = string.Empty;
			vActivities = new XMLActivities();
			vAttributes = new XMLAttributes();
			vTransitions = new XMLTransitions();
			vMessages = new XMLMessages();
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
					case PROCESSID_ATTRIBUTE:
						sProcessId = node.InnerText;
						break;
					case STATUS_ATTRIBUTE:
						sStatus = node.InnerText;
						break;
				}
			}
			// Child names are matched against each collection type's MAIN_NODE. A repeated child
			// goes to the same collection again; for Attributes, whose Parse starts with
			// RemoveAll, the later element replaces the earlier one.
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					case DESCRIPTION_NODE:
						sDescription = node.InnerText;
						break;
					case XMLActivities.MAIN_NODE:
						vActivities.Parse(node);
						break;
					case XMLAttributes.MAIN_NODE:
						vAttributes.Parse(node);
						break;
					case XMLTransitions.MAIN_NODE:
						vTransitions.Parse(node);
						break;
					case XMLMessages.MAIN_NODE:
						vMessages.Parse(node);
						break;
				}
			}
		}

		/// <summary>
		/// Output order is Name, ProcessId, Status, then Description, Activities, Attributes,
		/// Transitions, Messages. Empty values still produce their attribute or element.
		/// </summary>
		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(NAME_ATTRIBUTE, sName));
			node.AddAttribute(new XMLAttribute(PROCESSID_ATTRIBUTE, sProcessId));
			node.AddAttribute(new XMLAttribute(STATUS_ATTRIBUTE, sStatus));
			node.AddNode(new XMLNode(DESCRIPTION_NODE, sDescription));
			node.AddNode(vActivities.GetXMLNode());
			node.AddNode(vAttributes.GetXMLNode());
			node.AddNode(vTransitions.GetXMLNode());
			node.AddNode(vMessages.GetXMLNode());
			return node;
		}

		/// <summary>
		/// Appends the attributes to the workflow's own.
		/// </summary>
		public void AddAttributes(XMLAttributes xmlAttributes)
		{
			// Names are not compared with existing entries here. With a duplicate name,
			// XMLAttributes.Get returns whichever entry comes first in the list.
			for (int i=0; i<xmlAttributes.Count; i++)
				vAttributes.Add(xmlAttributes[i]);
		}

		/// <summary>
		/// SetToStart configures a new activity, which is added to the activities and returned so
		/// the caller can keep setting it up. Each call adds another one.
		/// </summary>
		public XMLActivity AddStartActivity()
		{
			XMLActivity vActivity = new XMLActivity();
			vActivity.SetToStart();
			vActivities.Add(vActivity);
			return vActivity;
		}

		/// <summary>
		/// Same as AddStartActivity, but the activity is configured by SetToEnd.
		/// </summary>
		public XMLActivity AddEndActivity()
		{
			XMLActivity vActivity = new XMLActivity();
			vActivity.SetToEnd();
			vActivities.Add(vActivity);
			return vActivity;
		}

		#endregion // PUBLIC METOD
	}
}
