/*
 * Reads and writes one workflow activity as an Activity element. Identity and type fields are
 * attributes. The description is a child, and the behaviour, attributes, grants and log are nested
 * objects. Parse resets everything through Init, then fills it from the node's attributes and
 * children. GetXMLNode writes all of them back. SetToStart and SetToEnd reset the activity to a
 * preset start or end activity. GetEmbeddedAttributes builds, per activity type, the attribute set
 * that type carries.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.Common;
	using XMLAttributes = Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of an activity
	/// The following schema show the XML tag implemented
	/// 
	/// <Activity ProcessId="" Name="" Type="" CatchType="" ReferenceActivity="">
	/// 	<Description />
	/// 	<Behaviour />
	/// 	<Attributes />
	/// 	<Grants />
	/// 	<Log />
	/// </Activity>
	/// 
	/// </summary>
	public class XMLActivity : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Activity";
		private const string PROCESSID_ATTRIBUTE = "ProcessId";
		private const string NAME_ATTRIBUTE = "Name";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string CATCHTYPE_ATTRIBUTE = "CatchType";
		private const string REFERENCEACTIVITY_ATTRIBUTE = "ReferenceActivity";
		private const string DESCRIPTION_NODE = "Description";
		/// <summary>
		/// These names are used only by SetToStart and SetToEnd, so the preset activities always
		/// carry these exact names.
		/// </summary>
		private const string START_NAME = "Start";
		private const string END_NAME = "End";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sProcessId;
		private string	sName;
		private string	sType;
		private string	sCatchType;
		private string	sReferenceActivity;
		private string	sDescription;
		private XMLBehaviour	vBehaviour;
		private XMLAttributes	vAttributes;
		private XMLGrants	vGrants;
		private XMLLog	vLog;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLActivity()
		{
			Init();
		}

		public XMLActivity(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string ProcessId
		{
			get {
				return sProcessId;
			}
			set {
				sProcessId = value;
			}
		}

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

		public string CatchType
		{
			get {
				return sCatchType;
			}
			set {
				sCatchType = value;
			}
		}

		public string ReferenceActivity
		{
			get {
				return sReferenceActivity;
			}
			set {
				sReferenceActivity = value;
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

		public XMLBehaviour XMLBehaviour
		{
			get {
				return vBehaviour;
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

		public XMLGrants XMLGrants
		{
			get {
				return vGrants;
			}
			set {
				vGrants = value;
			}
		}

		public XMLLog XMLLog
		{
			get {
				return vLog;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		/// <summary>
		/// Every nested object is created here, so the behaviour, attribute, grant and log
		/// properties are never null until a setter replaces them.
		/// </summary>
		public override void Init()
		{
			sProcessId = string.Empty;
			sName = string.Empty;
			sType = string.Empty;
			sCatchType = string.Empty;
			sReferenceActivity = string.Empty;
			sDescription = string.Empty;
			vBehaviour = new XMLBehaviour();
			vAttributes = new XMLAttributes();
			vGrants = new XMLGrants();
			vLog = new XMLLog();
		}

		/// <summary>
		/// Attribute names are matched exactly. Unknown attributes are ignored, and missing ones
		/// stay empty from Init.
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
					case PROCESSID_ATTRIBUTE:
						sProcessId = node.InnerText;
						break;
					case NAME_ATTRIBUTE:
						sName = node.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = node.InnerText;
						break;
					case CATCHTYPE_ATTRIBUTE:
						sCatchType = node.InnerText;
						break;
					case REFERENCEACTIVITY_ATTRIBUTE:
						sReferenceActivity = node.InnerText;
						break;
				}
			}
			// Known children are delegated to the nested objects' own Parse. Any other child is
			// skipped, so it is lost when the activity is written again.
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					case DESCRIPTION_NODE:
						sDescription = node.InnerText;
						break;
					case XMLBehaviour.MAIN_NODE:
						vBehaviour.Parse(node);
						break;
					case XMLAttributes.MAIN_NODE:
						vAttributes.Parse(node);
						break;
					case XMLGrants.MAIN_NODE:
						vGrants.Parse(node);
						break;
					case XMLLog.MAIN_NODE:
						vLog.Parse(node);
						break;
				}
			}
		}

		/// <summary>
		/// Every attribute and child is written, even when empty, so a parsed activity comes back
		/// with the full set of elements.
		/// </summary>
		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(PROCESSID_ATTRIBUTE, sProcessId));
			node.AddAttribute(new XMLAttribute(NAME_ATTRIBUTE, sName));
			node.AddAttribute(new XMLAttribute(TYPE_ATTRIBUTE, sType));
			node.AddAttribute(new XMLAttribute(CATCHTYPE_ATTRIBUTE, sCatchType));
			node.AddAttribute(new XMLAttribute(REFERENCEACTIVITY_ATTRIBUTE, sReferenceActivity));
			node.AddNode(new XMLNode(DESCRIPTION_NODE, sDescription));
			node.AddNode(vBehaviour.GetXMLNode());
			node.AddNode(vAttributes.GetXMLNode());
			node.AddNode(vGrants.GetXMLNode());
			node.AddNode(vLog.GetXMLNode());
			return node;
		}

		/// <summary>
		/// The start event: an automatic activity named "Start" that runs no script.
		/// </summary>
		public void SetToStart()
		{
			SetTo(START_NAME, "START");
		}

		/// <summary>
		/// The end event: an automatic END activity named "End" that runs no script.
		/// </summary>
		public void SetToEnd()
		{
			SetTo(END_NAME, "END");
		}

		private void SetTo(string sActivityName, string sActivityType)
		{
			// Init wipes everything first, including ProcessId, description, attributes and
			// grants, so converting a parsed activity keeps none of its earlier content.
			Init();
			sName = sActivityName;
			sType = sActivityType;
			// All three phases get the same automatic mode constant. The activity type is also
			// copied into the execution type, so SetToEnd gives Name "End", Type "END" and
			// execution type "END".
			vBehaviour.XMLBehaviourStart.Mode = XMLBehaviourFinish.AUTOMATIC_MODE;
			vBehaviour.XMLBehaviourExecution.Mode = XMLBehaviourFinish.AUTOMATIC_MODE;
			vBehaviour.XMLBehaviourExecution.Type = sActivityType;
			// Script type "NONE" is what makes the preset activities run no script.
			vBehaviour.XMLBehaviourExecution.XMLScript.Type = "NONE";
			vBehaviour.XMLBehaviourFinish.Mode = XMLBehaviourFinish.AUTOMATIC_MODE;
		}

		/// <summary>
		/// The attributes an activity of the type always carries, with empty values: an
		/// APPLICATION the code and message of its function's result, a SUBFLOW the id of the
		/// process it starts, an EMAIL its recipient and subject.
		/// </summary>
		public static XMLAttributes GetEmbeddedAttributes(string sType)
		{
			XMLAttributes vEmbedded = new XMLAttributes();
			// The match is exact and case-sensitive: "application" or any other type, such as
			// "START", falls through and yields an empty set.
			switch (sType)
			{
				case "APPLICATION":
					vEmbedded.Add(new WorkflowRelevantData.XMLAttribute("Application.Code", string.Empty));
					vEmbedded.Add(new WorkflowRelevantData.XMLAttribute("Application.Message", string.Empty));
					break;
				case "SUBFLOW":
					vEmbedded.Add(new WorkflowRelevantData.XMLAttribute("Subflow.ProcessId", string.Empty));
					break;
				case "EMAIL":
					vEmbedded.Add(new WorkflowRelevantData.XMLAttribute("Email.To", string.Empty));
					vEmbedded.Add(new WorkflowRelevantData.XMLAttribute("Email.Subject", string.Empty));
					break;
			}
			// A new set is built on every call, so callers can change it without affecting later
			// calls.
			return vEmbedded;
		}

		#endregion // PUBLIC METOD
	}
}
