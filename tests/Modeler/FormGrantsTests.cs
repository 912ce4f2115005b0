/*
 * Gives the EXECUTION grant a role through the participants dialog, then checks both the saved
 * grants and the grant list shown.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler;
using Scenario.WorkflowEngine.DataModel.Common;
using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;

namespace Scenario.Tests.Modeler
{
	public class FormGrantsTests
	{
		[Test]
		public void GivesAGrantTypeARoleThroughParticipants()
		{
			XMLRoles roles = new XMLRoles();
			roles.Parse("<Roles><Role Key=\"Administrators\"><Name>Administrators</Name></Role><Role Key=\"Clerks\"><Name>Clerks</Name></Role></Roles>");
			XMLGrants grants = new XMLGrants();
			grants.Parse("<Grants><Grant Type=\"VISIBLE\" Enabled=\"YES\"><Roles><Role Key=\"Administrators\"/></Roles></Grant></Grants>");
			FormGrants form = new FormGrants(grants, ref roles);
			form.Show();
			ListView list = Ui.Get<ListView>(form, "listGrants");
			Ui.Get<ComboBox>(form, "cmbGrantType").SelectedItem = "EXECUTION";
			// Switching the grant type shows only that type's grants; the existing grant is
			// VISIBLE, so the list starts empty.
			Assert.That(list.Items, Is.Empty);
			Ui.WhenShown("Participants", dialog =>
			{
				Ui.Get<ListView>(dialog, "listRoles").FindItemWithText("Clerks").Checked = true;
				Ui.Click(dialog, "btnSave_Click");
			});
			Ui.Click(form, "btnAddRemove_Click");
			Ui.Click(form, "btnSave_Click");

			// The new grant is enabled and holds only the role checked in the dialog, and the list
			// shows it as one row of type and role.
			XMLGrant grant = form.XMLGrants.GetGrant("EXECUTION");
			Assert.That(grant.Enabled + grant.XMLRoles.Count + ((XMLRole)grant.XMLRoles[0]).Key, Is.EqualTo("YES1Clerks"));
			ListViewItem row = list.Items.Cast<ListViewItem>().Single();
			Assert.That(row.Text + " " + row.SubItems[1].Text, Is.EqualTo("EXECUTION Clerks"));
		}
	}
}
