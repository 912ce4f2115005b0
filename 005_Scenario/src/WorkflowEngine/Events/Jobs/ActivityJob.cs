/*
 * Quartz job whose Run writes only the current long time and "Activity" to the console.
 */
namespace Scenario.WorkflowEngine.Events.Jobs
{
	using System;
	using Quartz;
	
	public class ActivityJob : ScenarioJob
	{
		public override void Run(JobExecutionContext context)
		{
			Console.Out.WriteLine(string.Format("{0} Activity",DateTime.Now.ToLongTimeString()));
		}

	
	}
}
