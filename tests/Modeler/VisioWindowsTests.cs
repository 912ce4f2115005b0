using NUnit.Framework;
using Microsoft.Office.Interop.Visio;
using AxMicrosoft.Office.Interop.VisOcx;
using Scenario.Modeler;

namespace Scenario.Tests.Modeler
{
	public class VisioWindowsTests
	{
		[Test]
		public void ShowsTheWindowsOfTheDrawing()
		{
			AxDrawingControl drawing = Ui.Drawing();
			Window stencil = drawing.Window.Windows[1];
			stencil.Visible = false;
			VisioWindows form = new VisioWindows();
			form.DrawingControl = drawing;
			form.Show();
			Assert.That(stencil.Visible, Is.True);
		}
	}
}
