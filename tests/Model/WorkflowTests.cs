/*
 * Tests the XML data model on its own, without the engine. A full workflow document must parse and
 * write back unchanged, and lookups by name must find items or throw the model's NotFound
 * exceptions. The workflow collection and the status log must also keep their contents as
 * expected.
 */
using NUnit.Framework;
using Scenario.WorkflowEngine.DataModel.Common;
using Scenario.WorkflowEngine.DataModel.Exception;
using Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Tests.Model
{
	public class WorkflowTests
	{
		/// <summary>
		/// An application function call with no parameters, later stored as text inside a Script
		/// element.
		/// </summary>
		const string FUNCTION = "<Function Name=\"Sum\" Type=\"\"><Application>Calc</Application><Parameters></Parameters>"
			+ "<Result Code=\"0\"><Message></Message><Parameters></Parameters></Result></Function>";

		/// <summary>
		/// The document touches every part the model writes: description, behaviour, script,
		/// attributes, grants with users and roles, log history, transitions and messages. It is
		/// written exactly as GetXML produces it, so the round trip can be compared as a string.
		/// The script holds FUNCTION as text, so its markup is escaped here and comes back
		/// unescaped as the script value.
		/// </summary>
		static readonly string WORKFLOW = "<Workflow Name=\"Order\" ProcessId=\"7\" Status=\"RUNNING\"><Description>Orders</Description>"
			+ "<Activities><Activity ProcessId=\"7\" Name=\"Approve\" Type=\"APPLICATION\" CatchType=\"\" ReferenceActivity=\"\">"
			+ "<Description>Approve it</Description><Behaviour><Start Mode=\"MANUAL\" OnlyOne=\"YES\"><Report>s</Report></Start>"
			+ "<Execution Mode=\"AUTOMATIC\" Type=\"APPLICATION\"><Report>e</Report><Script Type=\"APPLICATION\" DataType=\"YesNo\">" + FUNCTION.Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;") + "</Script></Execution>"
			+ "<Finish Mode=\"AUTOMATIC\"><Report>f</Report></Finish></Behaviour>"
			+ "<Attributes><Attribute Name=\"Application.Code\">0</Attribute></Attributes>"
			+ "<Grants><Grant Type=\"EXECUTION\" Enabled=\"YES\"><Users><User Key=\"bob\"></User></Users>"
			+ "<Roles><Role Key=\"R1\"><Name>Clerk</Name><Description></Description><Users></Users></Role></Roles></Grant></Grants>"
			+ "<Log Owner=\"bob\" Result=\"YES\" Status=\"COMPLETED\" Date=\"d3\"><Status Date=\"d1\">CREATED</Status><Status Date=\"d2\">RUNNING</Status></Log>"
			+ "</Activity></Activities>"
			+ "<Attributes><Attribute Name=\"WorkflowProcess.Id\">7</Attribute></Attributes>"
			+ "<Transitions><Transition From=\"Start\" To=\"Approve\" Value=\"\"></Transition><Transition From=\"Approve\" To=\"End\" Value=\"YES\"></Transition></Transitions>"
			+ "<Messages><Message From=\"Approve\" To=\"Customer\"></Message></Messages></Workflow>";

		[Test]
		public void WorkflowSurvivesRoundTrip()
		{
			XMLWorkflow vFirst = new XMLWorkflow();
			vFirst.Parse(WORKFLOW);
			XMLWorkflow vSecond = new XMLWorkflow();
			// Parsing the written XML again must give the same XML, and both must equal the source
			// string character for character.
			vSecond.Parse(vFirst.GetXML());

			Assert.That(vSecond.GetXML(), Is.EqualTo(vFirst.GetXML()));
			Assert.That(vSecond.GetXML(), Is.EqualTo(WORKFLOW));
			XMLActivity vActivity = (XMLActivity)vSecond.XMLActivities[0];
			// The escaped script text reads back as the plain function XML.
			Assert.That(vActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value, Is.EqualTo(FUNCTION));
			Assert.That(((XMLStatus)vActivity.XMLLog[1]).Status, Is.EqualTo("RUNNING"));
			Assert.That(((XMLGrant)vActivity.XMLGrants[0]).XMLUsers.GetUser("bob").Key, Is.EqualTo("bob"));
			Assert.That(((XMLTransition)vSecond.XMLTransitions[1]).Value, Is.EqualTo("YES"));
			Assert.That(vSecond.ProcessId + vSecond.Status + vSecond.Description, Is.EqualTo("7RUNNINGOrders"));
		}

		[Test]
		public void ConditionScriptSurvivesRoundTrip()
		{
			XMLActivity vActivity = new XMLActivity();
			// A condition with a bare '<' must be escaped on write and restored on read, or the
			// activity XML would not be well formed.
			vActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value = "Amount < 1000";
			XMLActivity vRead = new XMLActivity();
			vRead.Parse(vActivity.GetXML());
			Assert.That(vRead.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value, Is.EqualTo("Amount < 1000"));
		}

		[Test]
		public void GetFindsByNameOrThrows()
		{
			XMLWorkflow vWorkflow = new XMLWorkflow();
			vWorkflow.Parse(WORKFLOW);
			XMLActivity vActivity = vWorkflow.XMLActivities.Get("Approve");
			Assert.That(vWorkflow.XMLAttributes.Get("WorkflowProcess.Id").Value, Is.EqualTo("7"));
			// Each collection's Get throws its own exception type when the name is missing, rather
			// than returning null.
			Assert.Throws<ActivityNotFound>(() => vWorkflow.XMLActivities.Get("Nope"));
			Assert.Throws<AttributeNotFound>(() => vActivity.XMLAttributes.Get("Nope"));
			Assert.Throws<UserNotFound>(() => ((XMLGrant)vActivity.XMLGrants[0]).XMLUsers.GetUser("ann"));

			XMLApplications vApplications = new XMLApplications();
			// Applications are parsed from a small document holding FUNCTION under Calc, and the
			// function keeps its Application element Calc.
			vApplications.Parse("<Applications><Application Name=\"Calc\"><Functions>" + FUNCTION + "</Functions></Application></Applications>");
			XMLApplication vApplication = vApplications.Get("Calc");
			Assert.That(vApplication.XMLApplicationFunctions.Get("Sum").Application, Is.EqualTo("Calc"));
			Assert.Throws<ApplicationNotFound>(() => vApplications.Get("Nope"));
			Assert.Throws<ApplicationFunctionNotFound>(() => vApplication.XMLApplicationFunctions.Get("Nope"));
		}

		[Test]
		public void WorkflowsByNameAndRemove()
		{
			XMLWorkflows vWorkflows = new XMLWorkflows();
			vWorkflows.Parse("<Workflows>" + WORKFLOW + "<Workflow Name=\"Other\"></Workflow></Workflows>");

			// GetWorkflowByName returns the very object held in the collection; after
			// RemoveProcess, a missing name gives null instead of throwing.
			Assert.That(vWorkflows.GetWorkflowByName("Other"), Is.SameAs(vWorkflows[1]));
			vWorkflows.RemoveProcess("Order");
			Assert.That(vWorkflows.GetWorkflowByName("Order"), Is.Null);
			Assert.That(vWorkflows.Count, Is.EqualTo(1));
		}

		[Test]
		public void AddStatusKeepsHistory()
		{
			XMLLog vLog = new XMLLog();
			// Each AddStatus makes the new status and date the current ones and keeps the earlier
			// entries. After two calls, entry 1 holds the first status CREATED with its date d1.
			vLog.AddStatus("d1", XMLLog.CREATED_STATUS);
			vLog.AddStatus("d2", XMLLog.RUNNING_STATUS);

			Assert.That(vLog.Status + vLog.Date, Is.EqualTo("RUNNINGd2"));
			Assert.That(vLog.Count, Is.EqualTo(2));
			Assert.That(((XMLStatus)vLog[1]).Status + ((XMLStatus)vLog[1]).Date, Is.EqualTo("CREATEDd1"));
		}
	}
}
