using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler.Forms;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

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
			ProcessInstanceManager form = new ProcessInstanceManager("Order", ref workflows);
			Assert.That(Ui.Get<TextBox>(form, "txtProcessId").Text, Is.EqualTo(sId));
			Ui.Get<ComboBox>(form, "cmbActivities").SelectedItem = "Approve";
			ComboBox values = Ui.Get<ComboBox>(form, "cmbValues");
			Assert.That(values.Items, Is.EqualTo(new[] { "NO", "YES" }));
			values.SelectedItem = "YES";
			Ui.Get<ComboBox>(form, "cmbUsers").SelectedItem = "alice";
			Ui.Click(form, "btnSave_Click");

			XMLWorkflow instance = Engine.ProcessHelper.GetWorkflowInstance(sId);
			XMLLog log = instance.XMLActivities.Get("Approve").XMLLog;
			Assert.That(log.Owner + log.Result + log.Status + instance.Status, Is.EqualTo("aliceYESCOMPLETEDCOMPLETED"));
		}
	}
}
