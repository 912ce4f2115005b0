using System;
using System.Collections;

using Quartz;
using Quartz.Util;
using Quartz.Job;

using log4net;

using Scenario.WorkflowEngine.DataBase;
using Scenario.WorkflowEngine.Events;

namespace Scenario.WorkflowEngine.Scheduler.Jobs
{
	#region ListenerJob
	
	/// <summary>
	///	Esegue gli oggetti di tipo signal appena interni
	/// </summary>
	public class ListenerJob : IJob
	{
		///<summary>
		/// Define the logger.
		///</summary>
		private static ILog _log = LogManager.GetLogger(typeof(ListenerJob));

		public ListenerJob()
		{}

		void IJob.Execute(JobExecutionContext context)
		{
			// JobController guards against overlapping runs of the same job name; if the name is
			// already registered this run does nothing.
			bool bAdded = JobController.Instance().AddJob(context.JobDetail.Name);
			if(!bAdded) return;

			try
			{
				IList items = Helpers.ExchangeItem().SelectItemToWork();

				IEnumerator enumerator = items.GetEnumerator();
				enumerator.Reset();

				while (enumerator.MoveNext())
				{
					Data.ExchangeItem item = (Data.ExchangeItem) enumerator.Current;
				
					// A failure in event creation or trigger/job building ends the loop; the
					// finally below still removes the job name.
					Events.EventBase eventBase = EventsFactory.MakeEvent(item.Object);
					Trigger trigger = eventBase.GetTrigger(item.ProcessXML);
				
					// Names derive from the item id, e.g. id 42 gives "Trigger_42" and "Activity_42",
					// so rescheduling the same item collides with the existing job.
					trigger.Name = string.Format("Trigger_{0}", item.Id);

					JobDetail jobDetail = eventBase.GetJobDetail(item.ProcessXML);

					jobDetail.Name = string.Format("Activity_{0}", item.Id);

					try
					{
						context.Scheduler.ScheduleJob(jobDetail, trigger);
						// The item is marked worked only after scheduling succeeds; on failure it
						// stays queued and is retried next run.
						Helpers.ExchangeItem().MarkAsWorked(item.Id);
					}
					catch( Exception ex)
					{
						// Errors go to the log, and the loop continues with the next item.
						_log.Error( ex.Message, ex);
					}
				}
			}
			finally
			{
				JobController.Instance().RemoveJob(context.JobDetail.Name);
			}
		}
	}

	#endregion

	#region DummyJob
	/// <summary>
	///	Job di test
	/// </summary>
	public class DummyJob : IJob
	{
		void IJob.Execute(JobExecutionContext context)
		{
			Console.Error.WriteLine("{0} Dummy Job", DateTime.Now.ToLongTimeString());
		}
	}
	#endregion
}
