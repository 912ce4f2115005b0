/*
 * Starts an Order instance and loads all instances in ProcessesList, checking that their count
 * matches the engine's and the new id shows Order beside it. In one-process mode it loads first
 * without an id, then with it, and expects the form to expose that instance and hide itself.
 */
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler.Forms;

namespace Scenario.Tests.Modeler
{
	using Engine = Scenario.WorkflowEngine.Engine;

	public class ProcessesListTests
	{
		[Test]
		public void LoadsAllInstancesThenOneById()
		{
			string sId = Engine.ProcessHelper.StartWorkflow("Order", null, true);
			ProcessesList form = new ProcessesList();
			form.Show();
			Ui.Click(form, "btnLoad_Click");
			ListView processes = Ui.Get<ListView>(form, "lwProcesses");
			Assert.That(processes.Items.Count, Is.EqualTo(Engine.ProcessHelper.GetWorkflowInstances().Count).And.GreaterThan(0));
			Assert.That(processes.FindItemWithText(sId).SubItems[1].Text, Is.EqualTo("Order"));

			Ui.Get<RadioButton>(form, "optOneProcess").Checked = true;
			// Closes any message box that the load without an id opens.
			Ui.WhenShown("MessageBoxForm", box => box.Close());
			Ui.Click(form, "btnLoad_Click");
			Ui.Get<TextBox>(form, "txtID").Text = sId;
			Ui.Click(form, "btnLoad_Click");
			Assert.That(form.XMLWorkflow.ProcessId + form.XMLWorkflow.Name, Is.EqualTo(sId + "Order"));
			Assert.That(form.Visible, Is.False);
		}
	}
}
