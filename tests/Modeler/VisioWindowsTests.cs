/*
 * Loads a drawing control and keeps the first window of the drawing window's child windows. It
 * shows VisioWindows bound to the control and expects the docked built-in stencil box to start
 * checked. Unchecking the box and applying should hide that kept window.
 */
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
		public void ShowsTheWindowsOfTheDrawingAndAppliesTheChoice()
		{
			AxDrawingControl drawing = Ui.Drawing();
			Window stencil = drawing.Window.Windows[1];
			VisioWindows form = new VisioWindows();
			form.DrawingControl = drawing;
			form.Show();
			CheckBox docked = Ui.Get<CheckBox>(form, "checkDockedStencilBuiltIn");
			Assert.That(docked.Checked, Is.True);
			docked.Checked = false;
			Ui.Click(form, "btnApply_Click");
			Assert.That(stencil.Visible, Is.False);
		}
	}
}
