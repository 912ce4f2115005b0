using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler;

namespace Scenario.Tests.Modeler
{
	public class AnchorBarFormTests
	{
		[Test]
		public void ListsTheMastersOfTheDockedStencil()
		{
			AnchorBarForm form = new AnchorBarForm();
			form.ParentVisioApplication = Ui.Drawing().Document.Application;
			int iMasters = form.ParentVisioApplication.Documents["BPMN.vss"].Masters.Count;
			form.Show();
			ListViewItem[] rows = Ui.Get<ListView>(form, "myListView").Items.Cast<ListViewItem>().ToArray();
			Assert.That(rows.Length, Is.EqualTo(iMasters).And.GreaterThan(3));
			Assert.That(rows[3].Text + "/" + rows[3].SubItems[1].Text + "/" + rows[3].Tag, Is.EqualTo("BPMN.vss/Activity/4"));
		}
	}
}
