/*
 * Creates an Order instance from the start dialog and edits one attribute through its attribute
 * dialog. It then starts the instance and checks the engine's copy.
 */
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Tests.Modeler
{
	using Engine = Scenario.WorkflowEngine.Engine;

	public class FormStartProcessTests
	{
		[Test]
		public void CreatesAnInstanceAndStartsItWithAnEditedAttribute()
		{
			FormStartProcess form = new FormStartProcess();
			form.Show();
			ComboBox templates = Ui.Get<ComboBox>(form, "ddlProcessTemplate");
			templates.SelectedItem = "Order";
			Ui.Click(form, "btnCreateProcess_Click");
			string sId = Ui.Get<TextBox>(form, "txtProcessID").Text;
			// Create only makes the instance, which must not be running before Ok.
			Assert.That(Engine.ProcessHelper.GetWorkflowInstance(sId).Status, Is.Not.EqualTo("RUNNING"));

			ListView attributes = Ui.Get<ListView>(form, "listAttributes");
			attributes.FindItemWithText("Customer").Selected = true;
			Ui.WhenShown("FormAttribute", dialog =>
			{
				Ui.Get<TextBox>(dialog, "txtValue").Text = "Globex";
				Ui.Click(dialog, "btnSave_Click");
			});
			Ui.Click(form, "listAttributes_DoubleClick");
			// Ok shows a message box, closed here; after it the instance runs with the edited
			// value and the form is hidden.
			Ui.WhenShown("MessageBoxForm", box => box.Close());
			Ui.Click(form, "btnOk_Click");

			XMLWorkflow instance = Engine.ProcessHelper.GetWorkflowInstance(sId);
			Assert.That(instance.Status + instance.XMLAttributes.Get("Customer").Value, Is.EqualTo("RUNNINGGlobex"));
			Assert.That(form.Visible, Is.False);
		}
	}
}
