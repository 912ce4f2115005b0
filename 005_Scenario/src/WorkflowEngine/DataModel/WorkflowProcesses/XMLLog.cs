namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This class define the standard status for activity and activity instance
	/// This XML access class implement the Write and Read from XML of a log
	/// The following schema show the XML tag implemented
	/// 
	/// <Log Owner="" Result="" Status="" Date="">
	///   <Status Date="" />
	/// </Log>
	/// 
	/// </summary>
	public class XMLLog : XMLObjectSet
	{
		// Constants
		public const string MAIN_NODE				= "Log";
		private const string OWNER_ATTRIBUTE			= "Owner";
		private const string RESULT_ATTRIBUTE			= "Result";
		private const string STATUS_ATTRIBUTE			= "Status";
		private const string DATE_ATTRIBUTE			= "Date";

		public const string CREATED_STATUS		= "CREATED";
		public const string QUEUED_STATUS		= "QUEUED";
		public const string RUNNING_STATUS		= "RUNNING";
		public const string COMPLETED_STATUS		= "COMPLETED";
		public const string ERROR_STATUS			= "ERROR";
		public const string MANUAL_STATUS		= "MANUAL";
		public const string WAITINGFOR_STATUS		= "WAITINGEVENT";
		// Attributos 
		private string	sOwner;//		xs:string #REQUIRED 
		private string	sResult;//		xs:string #REQUIRED 
		private string	sStatus;//		xs:string #REQUIRED 
		private string	sDate;//		CDATA #CDATA #IMPLIED 

		#region CONSTRUCTORS
		
		public XMLLog ()
		{
			Init();
		}	// XMLLog

		public XMLLog (XmlNode node)
		{
			// Inicializo la clase y luego realizo el Parseo
			Parse(node);
		}	// XMLLog
		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES
		public string Owner
		{
			get {
				return sOwner;
			}
			set {
				sOwner = value;
			}
		}

		public string Result
		{
			get {
				return sResult;
			}
			set {
				sResult = value;
			}
		}

		public string Status
		{
			get {
				return sStatus;
			}
			set {
				sStatus = value;
			}
		}

		public string Date
		{
			get {
				return sDate;
			}
			set {
				sDate = value;
			}
		}
		#endregion //PUBLIC PROPERTIES


		#region PUBLIC METOD

		/// <summary>
		/// Clears the status history as well as the four attributes.
		/// </summary>
		public override void Init()
		{
			sOwner = string.Empty;
			sResult = string.Empty;	
			sStatus = string.Empty;
			sDate = string.Empty;
			RemoveAll();
			
		} //Init
		
		/// <summary>
		/// Only Status children become history entries. Other children are ignored, and missing
		/// attributes stay empty.
		/// </summary>
		public override void Parse (XmlNode node2Parse)
		{
			Init();

			XmlNode node;
			for (int i = 0; i < node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case OWNER_ATTRIBUTE:
						sOwner = node.InnerText;
						break;
					case RESULT_ATTRIBUTE:
						sResult = node.InnerText;
						break;
					case STATUS_ATTRIBUTE:
						sStatus = node.InnerText;
						break;
					case DATE_ATTRIBUTE:
						sDate = node.InnerText;
						break;
				}
			} //for
			for (int i = 0; i < node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					case XMLStatus.MAIN_NODE:
						Add (new XMLStatus (node));
						break;
				}
			} //for

		} //Parse


		/// <summary>
		/// Attributes are written first, then the history in list order. When the history was built
		/// by AddStatus, that order is oldest first.
		/// </summary>
		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode (MAIN_NODE);
			
			node.AddAttribute (new XMLAttribute (OWNER_ATTRIBUTE, sOwner));
			node.AddAttribute (new XMLAttribute (RESULT_ATTRIBUTE, sResult));
			node.AddAttribute (new XMLAttribute (STATUS_ATTRIBUTE, sStatus));
			node.AddAttribute (new XMLAttribute (DATE_ATTRIBUTE, sDate));
			
			for (int i=0; i<Count; i++)
				node.AddNode(this[i].GetXMLNode());
			
			return node;
		}

		/// <summary>
		/// The parameters shadow the fields sDate and sStatus, so the current values are reachable
		/// only through the properties. For example, with RUNNING at date A, calling AddStatus(B,
		/// COMPLETED) stores a history entry (A, RUNNING) and leaves (B, COMPLETED) as current. The
		/// first call after Init records an entry with empty values.
		/// </summary>
		public void AddStatus (string sDate, string sStatus)
		{
			XMLStatus vStatus = new XMLStatus();
			vStatus.Date = Date;
			vStatus.Status = Status;
			Add (vStatus);
			// This must come after the history entry is built. In the other order, the new status
			// would be stored twice and the old one lost.
			Status = sStatus;
			Date = sDate;
		} //AddStatus
	
		#endregion //PUBLIC METOD


	}
}
