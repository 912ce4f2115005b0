/*
 * Drives the modeler's activity dialog on shapes added to the shared drawing. The dialog's combo
 * boxes are filled from the engine's data types and from the shape's master. Saving writes the
 * activity XML into the shape's Data1 and its name into the shape's text. Another test feeds XML
 * through the raw XML editor dialog opened from the name button.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Microsoft.Office.Interop.Visio;
using Scenario.Modeler;
using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Tests.Modeler
{
	public class FormActivityTests
	{
		/// <summary>
		/// Drops a new shape of the given master on the first page of the shared drawing and opens
		/// the dialog on it with an empty role list.
		/// </summary>
		static FormActivity Open(string sMaster, out Shape shape)
		{
			shape = Utility.CreateTextOnlyShape(Ui.Drawing().Document.Pages[1], sMaster, "New", 1, 1, 1, 1);
			XMLRoles roles = new XMLRoles();
			return new FormActivity(shape, ref roles);
		}

		static string[] Items(FormActivity form, string sCombo)
		{
			return Ui.Get<ComboBox>(form, sCombo).Items.Cast<string>().ToArray();
		}

		[Test]
		public void SaveWritesTheActivityIntoTheShape()
		{
			FormActivity form = Open("Activity", out Shape shape);
			// The data type list comes from the data files copied into the engine folder, and a
			// plain Activity offers no gateway type such as THROWER.
			Assert.That(Items(form, "cmbDataTypes"), Is.EqualTo(new[] { "Number", "STRING", "YesNo" }));
			Assert.That(Items(form, "cmbType"), Does.Contain("APPLICATION").And.Not.Contain("THROWER"));
			Ui.Get<TextBox>(form, "txtName").Text = "Approve";
			Ui.Get<ComboBox>(form, "cmbType").Text = "API";
			Ui.Get<ComboBox>(form, "cmbDataTypes").Text = "YesNo";
			Ui.Click(form, "btnSave_Click");

			XMLActivity activity = new XMLActivity();
			activity.Parse(shape.Data1);
			Assert.That(activity.Name + activity.Type + activity.XMLBehaviour.XMLBehaviourExecution.XMLScript.DataType, Is.EqualTo("ApproveAPIYesNo"));
			Assert.That(shape.Text, Is.EqualTo("Approve"));

			form = Open("Collapsed Sub-Process", out shape);
			// Rebinding after Data1 is set makes the form read the stored activity; a
			// SUBFLOW_SYNCH script turns the saved activity type into SUBFLOW.
			shape.Data1 = "<Activity Name=\"Sub\"><Behaviour><Execution Type=\"API\"><Script Type=\"SUBFLOW_SYNCH\"/></Execution></Behaviour></Activity>";
			form.BindObject(shape);
			Ui.Click(form, "btnSave_Click");
			activity.Parse(shape.Data1);
			Assert.That(activity.Type + activity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Type, Is.EqualTo("SUBFLOWSUBFLOW_SYNCH"));
		}

		[Test]
		public void FormXMLRefusesMalformedXMLAndTakesWellFormedXML()
		{
			FormActivity form = Open("Activity", out Shape shape);
			string sRefused = null;
			// The XML editor is answered when it appears. The truncated element must leave an
			// error text, and then the complete element is accepted and becomes the shape's Data1
			// and text.
			Ui.WhenShown("FormXML", f =>
			{
				Ui.Get<TextBox>(f, "txtXML").Text = "<Activity Name=\"Pay\"";
				Ui.Click(f, "btnSave_Click");
				sRefused = Ui.Get<Label>(f, "lblError").Text;
				Ui.Get<TextBox>(f, "txtXML").Text = "<Activity Name=\"Pay\" Type=\"API\"/>";
				Ui.Click(f, "btnSave_Click");
			});
			Ui.Click(form, "btnName_Click");
			Assert.That(sRefused, Is.Not.Empty);
			Assert.That(shape.Data1 + shape.Text, Is.EqualTo("<Activity Name=\"Pay\" Type=\"API\"/>Pay"));
		}

		[Test]
		public void GatewayThrowerRefersToItsCatcher()
		{
			FormActivity form = Open("Gateway", out Shape shape);
			// A Gateway master offers only the gateway types, in this order.
			Assert.That(Items(form, "cmbType"), Is.EqualTo(new[] { "CONDITION", "CATCHER", "THROWER" }));
			Ui.Get<TextBox>(form, "txtName").Text = "Late";
			Ui.Get<ComboBox>(form, "cmbType").Text = "THROWER";
			Ui.Get<CheckBox>(form, "chkViewName").Checked = false;
			Ui.Click(form, "btnSave_Click");

			XMLActivity activity = new XMLActivity();
			activity.Parse(shape.Data1);
			// A THROWER refers to the catcher named Catcher_ plus its own name, and with
			// chkViewName cleared the shape shows no text.
			Assert.That(activity.ReferenceActivity, Is.EqualTo("Catcher_Late"));
			Assert.That(shape.Text, Is.Empty);
		}
	}
}
