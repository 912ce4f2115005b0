/*
 * Exercises the workflow engine's activity API against an Order process started anew for each
 * test: writing and reading activity attributes, listing activities by list kind and user, playing
 * operations that change an activity's owner and status, and completing with a result that picks
 * the next activity. Log, Play and Names wrap engine calls with the test's instance id; CheckGrant
 * tests the grant rules by user and role on their own.
 */
using System.IO;
using NUnit.Framework;
using Scenario.WAPI;
using Scenario.WAPI.Exception;
using Scenario.WorkflowEngine.DataModel.Common;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Tests.Engine
{
	using Engine = Scenario.WorkflowEngine.Engine;
	using List = Scenario.WAPI.ActivityHelper.ActivityList;
	using Operation = Scenario.WAPI.ActivityHelper.ActivityOperation;

	/// <summary>
	/// Each test starts its own Order process: Start completed, Approve queued.
	/// </summary>
	public class ActivityTests
	{
		/// <summary>
		/// Id of the instance started by SetUp; every helper below works on it.
		/// </summary>
		string sId;

		[SetUp]
		public void StartOrder()
		{
			sId = Engine.ProcessHelper.StartWorkflow("Order", null, true);
		}

		XMLLog Log(string sActivity)
		{
			// Fetches the instance again on each call, so the log reflects the latest Play.
			return Engine.ProcessHelper.GetWorkflowInstance(sId).XMLActivities.Get(sActivity).XMLLog;
		}

		void Play(string sActivity, string sUser, Operation operation, string sResult)
		{
			Engine.ActivityHelper.PlayActivity(sId, sActivity, sUser, operation, sResult);
		}

		/// <summary>
		/// The names of the listed activities of this process, joined.
		/// </summary>
		string Names(List list, string sProcessId, string sUser)
		{
			string sNames = string.Empty;
			// With a null process id the list can hold activities of other instances started by
			// earlier tests, so only those of sId are kept.
			foreach (XMLActivity vActivity in Engine.ActivityHelper.GetActivities(list, sProcessId, sUser))
				if (vActivity.ProcessId == sId)
					sNames += vActivity.Name + " ";
			return sNames.Trim();
		}

		[Test]
		public void SetAttributesThenGetAttributes()
		{
			XMLAttributes vAttributes = new XMLAttributes();
			vAttributes.Add(new XMLAttribute("Amount", "10"));
			XMLAttributes vResult = Engine.ActivityHelper.SetAttributes(sId, "Approve", vAttributes, "alice");
			Assert.That(vResult.Get("Amount").Value, Is.EqualTo("10"));

			XMLAttributes vStored = Engine.ActivityHelper.GetAttributes(sId, "Approve", "alice");
			// Count and value are joined as strings: one attribute and "10" give "110".
			Assert.That(vStored.Count + vStored.Get("Amount").Value, Is.EqualTo("110"));
			// An empty attribute set yields null rather than an empty result.
			Assert.That(Engine.ActivityHelper.SetAttributes(sId, "Approve", new XMLAttributes(), "alice"), Is.Null);
			Assert.Throws<WAPIException>(() => Engine.ActivityHelper.GetAttributes(sId, "Nope", "alice"));
		}

		[Test]
		public void ListsByStatusAndOwner()
		{
			Assert.That(Names(List.AvailableByUser, null, "bob"), Is.EqualTo("Approve"));
			Assert.That(Names(List.All, sId, "bob"), Is.EqualTo("Approve"));
			Assert.That(Names(List.All, null, "bob"), Is.EqualTo("Start Approve Rework End"));
			Assert.That(Names(List.VisibileByUser, null, "bob"), Is.EqualTo("Approve"));
			Play("Approve", "alice", Operation.Acquire, null);
			Assert.That(Names(List.LockedByUser, null, "alice"), Is.EqualTo("Approve"));
			// All three must be empty: once alice has acquired Approve, bob neither locks it, sees
			// it nor has it available.
			Assert.That(Names(List.LockedByUser, null, "bob") + Names(List.VisibileByUser, null, "bob") + Names(List.AvailableByUser, "", "bob"), Is.Empty);
			Assert.That(Names(List.VisibileByUser, null, "alice"), Is.EqualTo("Approve"));
			Assert.That(Names(List.All, sId, null), Is.EqualTo("Start Approve Rework End"));
			Assert.That(Names(List.All, sId, "alice") + "|" + Names(List.All, sId, "bob"), Is.EqualTo("Approve|"));
			Assert.Throws<WAPIException>(() => Engine.ActivityHelper.GetActivities(List.All, "999", null));

			Assert.That(Names(List.Notifications, null, "alice"), Is.Empty);
			string sFile = Path.Combine(StateFolder.Home, "instances", sId + ".xml");
			// Rewrites the stored instance file so its RUNNING status reads WAITINGEVENT, which
			// makes Approve appear in bob's notifications.
			File.WriteAllText(sFile, File.ReadAllText(sFile).Replace("Status=\"RUNNING\" ", "Status=\"WAITINGEVENT\" "));
			Assert.That(Names(List.Notifications, null, "bob"), Is.EqualTo("Approve"));
		}

		[Test]
		public void AcquireLockAssignReassignReleaseStop()
		{
			Play("Approve", "alice", Operation.Acquire, null);
			// Owner and status are joined so one check covers both; after Release the owner is
			// empty and only "QUEUED" remains.
			Assert.That(Log("Approve").Owner + Log("Approve").Status, Is.EqualTo("aliceRUNNING"));
			Play("Approve", "bob", Operation.ReAssign, null);
			Assert.That(Log("Approve").Owner + Log("Approve").Status, Is.EqualTo("bobRUNNING"));
			Play("Approve", "bob", Operation.Release, null);
			Assert.That(Log("Approve").Owner + Log("Approve").Status, Is.EqualTo("QUEUED"));
			Play("Approve", "alice", Operation.Assign, null);
			Assert.That(Log("Approve").Owner + Log("Approve").Status, Is.EqualTo("aliceQUEUED"));
			Play("Approve", "bob", Operation.Lock, null);
			Assert.That(Log("Approve").Owner + Log("Approve").Status, Is.EqualTo("bobRUNNING"));
			Play("Approve", "bob", Operation.Stop, null);
			Assert.That(Log("Approve").Status, Is.EqualTo("ERROR"));
			Assert.That(Log("Approve").Count, Is.EqualTo(5));
		}

		[Test]
		public void CompleteFollowsTheTransitionOfTheResult()
		{
			Play("Approve", "alice", Operation.Acquire, null);
			Play("Approve", "alice", Operation.Complete, "YES");
			XMLWorkflow vWorkflow = Engine.ProcessHelper.GetWorkflowInstance(sId);
			XMLLog vLog = vWorkflow.XMLActivities.Get("Approve").XMLLog;
			Assert.That(vLog.Owner + vLog.Result + vLog.Status, Is.EqualTo("aliceYESCOMPLETED"));
			Assert.That(((XMLStatus)vLog[2]).Status, Is.EqualTo("RUNNING"));
			// Result YES leads to End, which completes the workflow; Rework is never queued and
			// stays CREATED.
			Assert.That(vWorkflow.Status + vWorkflow.XMLActivities.Get("End").XMLLog.Status + vWorkflow.XMLActivities.Get("Rework").XMLLog.Status,
				Is.EqualTo("COMPLETEDCOMPLETEDCREATED"));
		}

		[Test]
		public void CompleteAsynchWithAnotherResult()
		{
			// bob completes without acquiring first; result NO queues Rework, leaving the workflow
			// RUNNING and End CREATED.
			Play("Approve", "bob", Operation.CompleteAsynch, "NO");
			XMLWorkflow vWorkflow = Engine.ProcessHelper.GetWorkflowInstance(sId);
			Assert.That(vWorkflow.Status + vWorkflow.XMLActivities.Get("Rework").XMLLog.Status + vWorkflow.XMLActivities.Get("End").XMLLog.Status,
				Is.EqualTo("RUNNINGQUEUEDCREATED"));
		}

		[Test]
		public void UnknownActivityThrows()
		{
			WAPIException vError = Assert.Throws<WAPIException>(() => Play("Nope", "bob", Operation.Acquire, null));
			Assert.That(vError.Message, Does.Contain("Nope"));
		}

		/// <summary>
		/// Enabled YES grants only the listed users or roles (alice is taken as a Clerk, admin
		/// not); Enabled NO turns it round, so admin is granted and bob and alice are not.
		/// </summary>
		[TestCase("bob", "<Users><User Key=\"bob\"/></Users>", "YES", true)]
		[TestCase("alice", "<Roles><Role Key=\"Clerks\"/></Roles>", "YES", true)]
		[TestCase("admin", "<Roles><Role Key=\"Clerks\"/></Roles>", "YES", false)]
		[TestCase("bob", "<Users><User Key=\"bob\"/></Users>", "NO", false)]
		[TestCase("alice", "<Roles><Role Key=\"Clerks\"/></Roles>", "NO", false)]
		[TestCase("admin", "<Roles><Role Key=\"Clerks\"/></Roles>", "NO", true)]
		public void CheckGrant(string sUser, string sGranted, string sEnabled, bool bGranted)
		{
			XMLGrants vGrants = new XMLGrants();
			vGrants.Parse("<Grants><Grant Type=\"EXECUTION\" Enabled=\"" + sEnabled + "\">" + sGranted + "</Grant></Grants>");
			Assert.That(Role.CheckGrant(vGrants, sUser, "EXECUTION"), Is.EqualTo(bGranted));
		}
	}
}
