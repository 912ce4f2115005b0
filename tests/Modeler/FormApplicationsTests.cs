/*
 * Walks the dialog that picks an application function and binds its outputs to workflow
 * attributes, then checks the function it saves.
 */
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler;
using Scenario.WorkflowEngine.DataModel.Common;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Tests.Modeler
{
	public class FormApplicationsTests
	{
		[Test]
		public void SaveBuildsTheFunctionWithItsBindings()
		{
			FormApplications form = new FormApplications();
			XMLAttributes attributes = new XMLAttributes();
			attributes.Add(new XMLAttribute("Amount", "0"));
			form.XMLAttributes = attributes;
			form.Show();
			// Saving before any function is chosen leaves xmlApplicationFunction null.
			Ui.Click(form, "btnSave_Click");
			Assert.That(form.xmlApplicationFunction, Is.Null);
			ComboBox applications = Ui.Get<ComboBox>(form, "cmbApplications");
			Assert.That(applications.Items, Is.EqualTo(new[] { "Calculator" }));
			applications.SelectedIndex = 0;
			ListView functions = Ui.Get<ListView>(form, "listFunctions");
			functions.Items[0].Selected = true;
			// Handlers are invoked by name in a user's order: pick the function, reselect the
			// application, open an input, pick the function again, then open an output.
			Ui.Click(form, "listFunctions_ItemActivate");
			Ui.Click(form, "cmbApplications_SelectedIndexChanged");
			Ui.Get<ListView>(form, "listParametersIn").Items[0].Selected = true;
			Ui.Click(form, "listParametersIn_ItemActivate");
			functions.Items[0].Selected = true;
			Ui.Click(form, "listFunctions_ItemActivate");
			Ui.Get<ListView>(form, "listParametersOut").Items[0].Selected = true;
			// Opening the output shows the assignment dialog, which binds it to the first
			// attribute, Amount.
			Ui.WhenShown("AssignParameter", dialog =>
			{
				Assert.That(((AssignParameter)dialog).lblFunction.Text, Is.EqualTo("Calculator.Sum"));
				Ui.Get<ComboBox>(dialog, "cmbAttributes").SelectedIndex = 0;
				Ui.Click(dialog, "btnOK_Click");
			});
			Ui.Click(form, "listParametersOut_ItemActivate");
			// A newly added and selected item must not change what Save writes: Sum stays, with
			// its two inputs and the output Total bound to Amount.
			functions.Items.Add("Product").Selected = true;
			Ui.Click(form, "btnSave_Click");

			Assert.That(form.xmlApplicationFunction.Application + "." + form.xmlApplicationFunction.Name, Is.EqualTo("Calculator.Sum"));
			Assert.That(form.xmlApplicationFunction.XMLFormalParameters.Count, Is.EqualTo(2));
			XMLFormalParameter total = (XMLFormalParameter)form.xmlApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters[0];
			Assert.That(total.Name + "=" + total.Bind, Is.EqualTo("Total=Amount"));
		}
	}
}
