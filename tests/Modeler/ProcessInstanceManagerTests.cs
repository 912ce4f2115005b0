/*
 * Starts an Order workflow through the engine and puts the stored instance in a collection. It
 * then drives the ProcessInstanceManager form over that collection with the reflection helpers in
 * Ui. The test adds a Due attribute to Start, edits it through the attribute dialog, then picks
 * Approve with a result and owner and saves. It finally reloads the instance from the engine to
 * check the outcome. Each WhenShown must be registered before the click that opens its dialog,
 * because the answer runs once that dialog's loop idles.
 */
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler.Forms;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Tests.Modeler
{
	using Engine = Scenario.WorkflowEngine.Engine;

	public class ProcessInstanceManagerTests
	{
		[Test]
		public void RestartsFromAnActivityWithAResult()
		{
			string sId = Engine.ProcessHelper.StartWorkflow("Order", null, true);
			XMLWorkflows workflows = new XMLWorkflows();
			workflows.Add(Engine.ProcessHelper.GetWorkflowInstance(sId));
			// Kept so the dialog edit can later be checked on this very collection, not on a
			// reloaded copy.
			XMLAttributes startAttributes = ((XMLWorkflow)workflows[0]).XMLActivities.Get("Start").XMLAttributes;
			startAttributes.Add(new XMLAttribute("Due", "1"));
			ProcessInstanceManager form = new ProcessInstanceManager("Order", ref workflows);
			form.Show();
			Assert.That(Ui.Get<TextBox>(form, "txtProcessId").Text, Is.EqualTo(sId));
			// Registered before the save so that a message box opened by it is closed; otherwise a
			// modal box would block the click.
			Ui.WhenShown("MessageBoxForm", box => box.Close());
			Ui.Click(form, "btnSave_Click");
			Ui.Get<ComboBox>(form, "cmbActivities").SelectedItem = "Approve";
			Ui.Get<ListView>(form, "lstActivities").FindItemWithText("Start").Selected = true;
			Ui.Click(form, "lstActivities_DoubleClick");
			Ui.Get<ListView>(form, "lstActivityAttribute").Items[0].Selected = true;
			Ui.WhenShown("FormAttribute", dialog =>
			{
				Ui.Get<TextBox>(dialog, "txtValue").Text = "2";
				Ui.Click(dialog, "btnSave_Click");
			});
			Ui.Click(form, "lstActivityAttribute_DoubleClick");
			Assert.That(startAttributes.Get("Due").Value, Is.EqualTo("2"));
			ComboBox values = Ui.Get<ComboBox>(form, "cmbValues");
			// The result choices offered for Approve, with NO before YES.
			Assert.That(values.Items, Is.EqualTo(new[] { "NO", "YES" }));
			values.SelectedItem = "YES";
			Ui.Get<ComboBox>(form, "cmbUsers").SelectedItem = "alice";
			Ui.Click(form, "btnSave_Click");

			XMLWorkflow instance = Engine.ProcessHelper.GetWorkflowInstance(sId);
			XMLLog log = instance.XMLActivities.Get("Approve").XMLLog;
			// One concatenation checks four values: owner, result, Approve's status and the
			// instance's status.
			Assert.That(log.Owner + log.Result + log.Status + instance.Status, Is.EqualTo("aliceYESCOMPLETEDCOMPLETED"));
		}
	}
}
