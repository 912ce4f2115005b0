using System.Windows.Forms;
using NUnit.Framework;
using Microsoft.Office.Interop.Visio;
using AxMicrosoft.Office.Interop.VisOcx;
using Scenario.Modeler;

namespace Scenario.Tests.Modeler
{
	public class VisioWindowsTests
	{
		[Test]
		public void ShowsAndAppliesWindowVisibility()
		{
			AxDrawingControl drawing = Ui.Drawing();
			Window properties = drawing.Window.Windows.ItemFromID((int)VisWinTypes.visWinIDCustProp);
			properties.Visible = true;
			Window stencil = drawing.Window.Windows[1];
			stencil.Visible = false;
			VisioWindows form = new VisioWindows();
			form.DrawingControl = drawing;
			form.Show();
			CheckBox check = Ui.Get<CheckBox>(form, "checkWinIDCustProp");
			Assert.That(check.Checked, Is.True);
			Assert.That(stencil.Visible, Is.True);

			check.Checked = false;
			Ui.Click(form, "btnApply_Click");
			Assert.That(properties.Visible, Is.False);
		}
	}
}
