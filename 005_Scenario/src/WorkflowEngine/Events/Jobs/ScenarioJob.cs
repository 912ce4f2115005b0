namespace Scenario.WorkflowEngine.Events.Jobs
{
	using Quartz;
	using log4net;

	/// <summary>
	/// Base class for Quartz jobs. Subclasses put their work in Run, which the explicit
	/// IJob.Execute forwards to. Exceptions thrown by Run go back to Quartz unchanged.
	/// </summary>
	public abstract class ScenarioJob : IJob
		{
		    private static ILog _log = LogManager.GetLogger(typeof (ScenarioJob));

	

		public const string CLASSID_TAG = "ClassId";	
		public const string PROCESSXML_TAG = "ProcessXML";	
		public const string WAPIXML_TAG = "WAPIXML";	
		private int _ClassId;
		private string _ProcessXML;
		private string _WapiXML;

		/// <summary>
		/// Abstract method of shedule jobs mechanism 
		/// </summary>
		public abstract void Run(JobExecutionContext context);

	
		/// <summary>
		///  Method called by scheduler library (QUARTZ_NET)
		/// </summary>
		/// <param name="context"></param>
		void Quartz.IJob.Execute(JobExecutionContext context)
		{
			
			JobDataMap map=context.JobDetail.JobDataMap;
			
			// Invoco al método abstracto
			Run(context);
			
		}
		/// <summary>
		/// 
		///  Constructor
		/// </summary>
		public ScenarioJob()
		{
		}



		/// <summary>
		/// 
		///  ClassId contains the id of primary table of the event represented by job.
		/// </summary>
		public int ClassId
		{
			get {return _ClassId;}
			set{_ClassId=value;}
		}
		/// <summary>
		/// 
		///  ProcessXML contains the XML of process that was scheduled to execute
		/// </summary>
		public string ProcessXML
		{
			get {return _ProcessXML;}
			set{_ProcessXML=value;}
		}

		/// <summary>
		/// 
		///  WapiXML contains the Wapi data at running time
		/// </summary>
		public string WapiXML
		{
			get {return _WapiXML;}
			set{_WapiXML=value;}
		}
	}
}
