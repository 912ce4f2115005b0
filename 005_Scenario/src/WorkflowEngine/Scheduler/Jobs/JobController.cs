namespace Scenario.WorkflowEngine.Scheduler.Jobs 
{
	using System.Collections;

	/// <summary>
	/// JobController controls the access to a shedule job
	/// </summary>	
	public class JobController
	{
	public JobController()
	{

	}

		/// <summary>
		///  Singleton instance
		/// </summary>
		private static JobController _jobController=null;
		
		

		/// <summary>
		///  Returns the single instance of the class
		/// </summary>
		public static JobController Instance()
		{
			
			// The single instance is created with a double check under the same type lock that the
			// job methods use.
			if (_jobController == null)
			{
				lock (typeof(JobController))
				{
					if (_jobController == null)
					{
						_jobController = new JobController();
					}
				}
			}
			return _jobController;	
			
		}

		/// <summary>
		/// Keys are job names. The stored value is always false.
		/// </summary>
		private Hashtable vJobs = new Hashtable();

		/// <summary>
		/// 	
		/// 	Add a job to job list.
		/// </summary>
		/// <param name="jobName">The name of job</param>
		/// <returns>If the job was added</returns>
		public bool AddJob(string jobName)
		{
			// Returns false for a name already present instead of letting Hashtable.Add throw on
			// the duplicate. A null name makes Hashtable throw.
			lock(typeof(JobController))
			{
				if (vJobs.ContainsKey(jobName))
					return false ;
				
				
				vJobs.Add(jobName,false);
				return true;
			}
		}

		/// <summary>
		/// 	
		/// Remove a job from job list.
		/// </summary>
		public void RemoveJob(string jobName)
		{
			lock(typeof(JobController))
			{
				// Removing a name that is not present does nothing.
				vJobs.Remove(jobName);
			}
		}


	}

}
