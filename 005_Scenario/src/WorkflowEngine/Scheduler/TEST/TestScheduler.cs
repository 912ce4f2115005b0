/*
 * NUnit fixture that builds a JobManager once, starts its listener, and adds a job of type
 * DummyJob with a trigger that repeats every second.
 */
namespace Scenario.WorkflowEngine.Scheduler.TEST
{
	
	using System;
	using NUnit.Framework;
	using Quartz;
	using Scenario.WorkflowEngine.Scheduler.Jobs;
	using Scenario.WAPI;
	
	[TestFixture]
		public class TestScheduler
	{
		JobManager jobMan=null;
		
		public TestScheduler ()
		{
		}
		[TestFixtureSetUp]
		public void init () 
		{
			jobMan = new JobManager();
			Response response = new Response();

			if( response.iCode != WAPI.iNO_ERROR )
				System.Console.Error.WriteLine("Impossible to initialize a scenario session");
	
		}

		[TestFixtureTearDown]
		public void End () 
		{
			// 1,000,000,000 ms is about 11.6 days of blocking before Stop is called.
			System.Threading.Thread.Sleep(1000000000);
			jobMan.Stop();
		}

		

		[Test]
		public void StartListener()
		{

			jobMan.StartListener();
 
		}

		

		[Test]
		public void AddDummyJob()
		{
			// The job starts at DateTime.Now under the name "ActivityJobExample".
			jobMan.AddJob("ActivityJobExample", typeof(Scenario.WorkflowEngine.Scheduler.Jobs.DummyJob),"ActivityJob_everySecond", TriggerUtils.MakeSecondlyTrigger(),System.DateTime.Now);
		}

		

	}
}
