/*
 * NUnit tests that call the data helpers reached through Helpers against the configured database
 * and print what they read to the console. None of them asserts anything, so a test fails only
 * when a call or a cast throws. The insert tests add new ExchangeItem rows each time they run.
 * Each read test fetches an IList, resets its enumerator and walks it, casting every element to
 * the expected type.
 */
using System.Collections;

using log4net;
using NUnit.Framework;
using Scenario.WorkflowEngine.Database.WorkflowProcesses;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
using Scenario.WorkflowEngine.DataBase;

namespace Scenario.WorkflowEngine.Scheduler.Data.TEST
{
	[TestFixture]
	public class TestDataBase
	{
		[Test]
		public void SelectItemToWork()
		{
			IList items = Helpers.ExchangeItem().SelectItemToWork();

			IEnumerator enumerator = items.GetEnumerator();
			enumerator.Reset();
			
			while (enumerator.MoveNext())
			{
				ExchangeItem item = (ExchangeItem) enumerator.Current;
				System.Console.Out.WriteLine(item.Id);

			}						
		}

		[Test]
		public void DynamicGetActivityList()
		{
			// Only ProcessName is set on the probe Activity before it goes to
			// DynamicGetActivityList.
			Activity activity = new Activity();
			activity.ProcessName = "TestNotePad";
			
			IList items = Helpers.ActivityHelper().DynamicGetActivityList(activity);

			IEnumerator enumerator = items.GetEnumerator();
			enumerator.Reset();
			
			while (enumerator.MoveNext())
			{
				Activity item = (Activity) enumerator.Current;
				System.Console.Out.WriteLine("{0} {1} {2}", item.ProcessId, item.ActivityId, item.Name);
			}
		}

		[Test]
		public void GetActivityNotCompleted()
		{
			Activity activity = new Activity();
			// Here Status, set to NotCompleted, is the only field given to the same query.
			activity.Status = "NotCompleted";
			
			IList items = Helpers.ActivityHelper().DynamicGetActivityList(activity);

			IEnumerator enumerator = items.GetEnumerator();
			enumerator.Reset();
			
			while (enumerator.MoveNext())
			{
				Activity item = (Activity) enumerator.Current;
				System.Console.Out.WriteLine("{0} {1} {2}", item.ProcessId, item.ActivityId, item.Name);
			}
		}

		[Test]
		public void SelectActivity()
		{
			IList items = Helpers.ActivityHelper().SelectAllActivities();

			IEnumerator enumerator = items.GetEnumerator();
			enumerator.Reset();
			
			while (enumerator.MoveNext())
			{
				Activity item = (Activity) enumerator.Current;
				System.Console.Out.WriteLine(item.ProcessId);
			}		
		}
	
		[Test]
		public void SelectWorkflow()
		{
			IList items = Helpers.WorkflowHelper().SelectAllWorkflow();

			IEnumerator enumerator = items.GetEnumerator();
			enumerator.Reset();
			
			while (enumerator.MoveNext())
			{
				// The cast expects SelectAllWorkflow to return XMLWorkflow objects; any other
				// element type throws InvalidCastException and fails the test.
				XMLWorkflow item = (XMLWorkflow) enumerator.Current;
				System.Console.Out.WriteLine(item.ProcessId);
			}		
		}

		[Test]
		public void DynamicGetWorkflowList()
		{
			XMLWorkflow process = new XMLWorkflow();

			process.ProcessId = "";
			
			IList items = Helpers.WorkflowHelper().DynamicGetWorkflowList( process );
		
		
			IEnumerator enumerator = items.GetEnumerator();
			enumerator.Reset();
			
			while (enumerator.MoveNext())
			{
				XMLWorkflow item = (XMLWorkflow) enumerator.Current;
				System.Console.Out.WriteLine(item.ProcessId);
			}		
		}

		[Test]
		public void AddSignal()
		{
			ExchangeItem item = new ExchangeItem();

			item.Object = "Segnale";
			item.Priority = 0;
			// ProcessXML holds a Signal element whose Execution child names the process StartEnd
			// with Running set to Immediate.
			item.ProcessXML = "<Signal><Execution ProcessName=\"StartEnd\" Running=\"Immediate\"/></Signal>";
			item.Source = "ExternalSystem";
			item.Target = "NA";

			// Each run inserts one more row, and the test does not remove it.
			Helpers.ExchangeItem().Insert(item);
		}

	[Test]
		public void ExchangeItemInsert()
		{
			ExchangeItem item = new ExchangeItem();

			item.Object = "Message";
			item.Priority = 0;
			item.ProcessXML = "<ok></ok>";
			item.Source = "Provolone";
			item.Target = "Oktarget";

			Helpers.ExchangeItem().Insert(item);
		}

		[Test]
		public void DynamicGetKPIList()
		{
			KPI kpi = new KPI();

			// Only Id is set, to prova, before the lookup.
			kpi.Id = ("prova");
	
			IList items = Helpers.KPIHelper().DynamicGetKPIList(kpi);
			
	
			IEnumerator enumerator = items.GetEnumerator();
			enumerator.Reset();
			
			while (enumerator.MoveNext())
			{
				KPI item = (KPI) enumerator.Current;
				System.Console.Out.WriteLine("{0} {1} {2} {3} {4} {5}", item.Id, item.Name, item.Value, item.Start, item.Stop, item.Elapsed);
			}		
		}

		[Test]
		public void SelectKPI()
		{
			IList items = Helpers.KPIHelper().SelectAllKPIs();
			
			IEnumerator enumerator = items.GetEnumerator();
			enumerator.Reset();
			
			while (enumerator.MoveNext())
			{
				KPI item = (KPI) enumerator.Current;
				System.Console.Out.WriteLine("{0} {1} {2} {3} {4} {5}", item.Id, item.Name, item.Value, item.Start, item.Stop, item.Elapsed);
			}		
		}
	}
}
