/*
 * Exercises the workflow engine through its static helpers against the state folder prepared by
 * the set-up fixture. That folder is shared, so instances started in one test stay there for the
 * others. The tests start, create, read and edit instances of the template Order. They also write
 * a new template into the templates folder, look up data types, users and applications, and check
 * the errors raised for unknown names. One test drives the command-line executor by reflection,
 * with console output redirected to a string.
 */
using System;
using System.IO;
using System.Reflection;
using NUnit.Framework;
using Scenario.WAPI;
using Scenario.WAPI.Exception;
using Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData;
using Scenario.WorkflowEngine.DataModel.WorkflowDataTypes;
using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Tests.Engine
{
	using Engine = Scenario.WorkflowEngine.Engine;

	public class EngineTests
	{
		/// <summary>
		/// Reads the latest log status of the named activity; the lookup throws if no activity has
		/// that name.
		/// </summary>
		static string Status(XMLWorkflow vWorkflow, string sActivity)
		{
			return vWorkflow.XMLActivities.Get(sActivity).XMLLog.Status;
		}

		[Test]
		public void ExecutorStartsTheWorkflowNTimes()
		{
			// Main is non-public and static, so it is found by reflection; it is later invoked
			// with a null target, and its string[] argument is wrapped in an object array.
			MethodInfo vMain = typeof(Scenario.Tools.Executor).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			TextWriter vOut = Console.Out;
			StringWriter vWriter = new StringWriter();
			// Console output goes to a string writer so each printed line can be checked; the
			// finally block puts the original writer back even if Main throws.
			Console.SetOut(vWriter);
			try
			{
				// A template name and a count: two runs are expected, numbered 1 and 2, each
				// printing the id of the process it started.
				vMain.Invoke(null, new object[] { new string[] { "Order", "2" } });
				// With no arguments the executor is expected to print a usage text instead.
				vMain.Invoke(null, new object[] { new string[0] });
			}
			finally
			{
				Console.SetOut(vOut);
			}
			string[] sLines = vWriter.ToString().Split('\n');
			Assert.That(sLines[0], Does.StartWith("Nr[1]: Eseguito processo"));
			Assert.That(sLines[1], Does.StartWith("Nr[2]: Eseguito processo"));
			// The id is whatever follows the fixed prefix; Trim drops a carriage return that
			// splitting on '\n' alone can leave at the end.
			string sId = sLines[1].Trim().Substring("Nr[2]: Eseguito processo".Length);
			Assert.That(Engine.ProcessHelper.GetWorkflowInstance(sId).Name, Is.EqualTo("Order"));
			Assert.That(vWriter.ToString(), Does.Contain("Usage:"));
		}

		[Test]
		public void StartWorkflowCompletesStartAndQueuesTheNext()
		{
			// Starting Order runs the START activity at once. Start ends COMPLETED, the next
			// activity Approve is QUEUED, and End, not yet reached, stays CREATED.
			string sId = Engine.ProcessHelper.StartWorkflow("Order", null, true);
			XMLWorkflow vWorkflow = Engine.ProcessHelper.GetWorkflowInstance(sId);
			Assert.That(vWorkflow.ProcessId + vWorkflow.Status, Is.EqualTo(sId + "RUNNING"));
			// The engine stores the process id as the attribute WorkflowProcess.Id, and the queued
			// activity carries the same process id.
			Assert.That(vWorkflow.XMLAttributes.Get("WorkflowProcess.Id").Value, Is.EqualTo(sId));
			Assert.That(Status(vWorkflow, "Start") + Status(vWorkflow, "Approve") + Status(vWorkflow, "End"), Is.EqualTo("COMPLETEDQUEUEDCREATED"));
			// The first entry of Start's status history is CREATED, while Status gives the latest
			// state.
			Assert.That(((XMLStatus)vWorkflow.XMLActivities.Get("Start").XMLLog[0]).Status, Is.EqualTo("CREATED"));
			Assert.That(vWorkflow.XMLActivities.Get("Approve").ProcessId, Is.EqualTo(sId));
		}

		[Test]
		public void ReachingEndCompletesTheProcess()
		{
			// A minimal Start→End template is built in code and written next to Order, so
			// StartWorkflow finds it by name in this same run.
			XMLWorkflow vTemplate = new XMLWorkflow();
			vTemplate.Name = "Quick";
			vTemplate.AddStartActivity();
			vTemplate.AddEndActivity();
			XMLTransition vTransition = new XMLTransition();
			vTransition.From = "Start";
			vTransition.To = "End";
			vTemplate.XMLTransitions.Add(vTransition);
			File.WriteAllText(Path.Combine(StateFolder.Home, "templates", "Quick.xml"), vTemplate.GetXML());

			XMLWorkflow vWorkflow = Engine.ProcessHelper.GetWorkflowInstance(Engine.ProcessHelper.StartWorkflow("Quick", null, true));
			// With End following Start directly, both End and the whole process are COMPLETED once
			// the start call returns.
			Assert.That(vWorkflow.Status + Status(vWorkflow, "End"), Is.EqualTo("COMPLETEDCOMPLETED"));
			Assert.That(Engine.ProcessHelper.GetWorkflowsTemplate().GetWorkflowByName("Quick"), Is.Not.Null);
		}

		[Test]
		public void CreateThenStartWithAnEditedAttribute()
		{
			// CreateWorkflowInstance makes an instance in state CREATED without running it; its
			// attributes can be edited before StartWorkflowInstance runs it with them.
			XMLWorkflow vCreated = Engine.ProcessHelper.CreateWorkflowInstance("Order");
			Assert.That(vCreated.Status, Is.EqualTo("CREATED"));
			vCreated.XMLAttributes.Get("Customer").Value = "Initech";
			Engine.ProcessHelper.StartWorkflowInstance(vCreated.ProcessId, vCreated.XMLAttributes, true);

			XMLWorkflow vWorkflow = Engine.ProcessHelper.GetWorkflowInstance(vCreated.ProcessId);
			Assert.That(vWorkflow.Status, Is.EqualTo("RUNNING"));
			Assert.That(vWorkflow.XMLAttributes.Get("Customer").Value, Is.EqualTo("Initech"));
			bool bListed = false;
			// The new instance must appear in the list of all instances.
			foreach (XMLWorkflow vListed in Engine.ProcessHelper.GetWorkflowInstances())
				bListed |= vListed.ProcessId == vCreated.ProcessId;
			Assert.That(bListed, Is.True);
		}

		[Test]
		public void SetAttributesReplacesAndAdds()
		{
			string sId = Engine.ProcessHelper.StartWorkflow("Order", null, true);
			XMLAttributes vAttributes = new XMLAttributes();
			vAttributes.Add(new XMLAttribute("Customer", "Globex"));
			vAttributes.Add(new XMLAttribute("Priority", "high"));
			// Customer already exists and is replaced, while Priority is new and is added. The
			// instance ends with three attributes: Customer, WorkflowProcess.Id and Priority.
			Engine.ProcessHelper.SetAttributes(sId, vAttributes);

			XMLAttributes vStored = Engine.ProcessHelper.GetWorkflowInstance(sId).XMLAttributes;
			Assert.That(vStored.Get("Customer").Value + vStored.Get("Priority").Value, Is.EqualTo("Globexhigh"));
			Assert.That(vStored.Count, Is.EqualTo(3));
		}

		[Test]
		public void DataTypesUsersAndApplications()
		{
			// The data files hold at least two data types. YesNo lists its keys YES then NO, and
			// an unknown type gives an empty list rather than an error.
			Assert.That(Engine.DataTypesHelper.GetDataTypes().Count, Is.GreaterThanOrEqualTo(2));
			XMLEnumerationValues vValues = Engine.DataTypesHelper.GetValues("YesNo");
			Assert.That(((XMLDataTypeValue)vValues[0]).Key + ((XMLDataTypeValue)vValues[1]).Key, Is.EqualTo("YESNO"));
			Assert.That(Engine.DataTypesHelper.GetValues("Nope").Count, Is.EqualTo(0));

			Assert.That(Engine.UserHelper.GetUsers().GetUser("alice").Key, Is.EqualTo("alice"));

			// The Calculator application's function Sum declares two formal parameters.
			XMLApplication vApplication = new Scenario.WAPI.ApplicationHelper().GetApplications().Get("Calculator");
			Assert.That(vApplication.XMLApplicationFunctions.Get("Sum").XMLFormalParameters.Count, Is.EqualTo(2));
		}

		[Test]
		public void UnknownTemplateOrProcessThrows()
		{
			// Unknown template names and process ids raise WAPIException, and for a template the
			// message names it.
			WAPIException vError = Assert.Throws<WAPIException>(() => Engine.ProcessHelper.StartWorkflow("Nope", null, true));
			Assert.That(vError.Message, Does.Contain("Nope"));
			Assert.Throws<WAPIException>(() => Engine.ProcessHelper.CreateWorkflowInstance("Nope"));
			Assert.Throws<WAPIException>(() => Engine.ProcessHelper.GetWorkflowInstance("0"));
		}

		[Test]
		public void FoldersAreTheStateFolderAndItsChecks()
		{
			// The execution folder is the state folder itself, and the check list lives under
			// bin/Checks inside it.
			Assert.That(Engine.FolderHelper.GetFolder(FolderHelper.FolderType.Execution), Is.EqualTo(StateFolder.Home));
			Assert.That(Engine.FolderHelper.GetFolder(FolderHelper.FolderType.CheckList), Is.EqualTo(Path.Combine(StateFolder.Home, "bin", "Checks")));
		}
	}
}
