using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Visio;

namespace Scenario.Modeler
{
	/// <summary>
	/// Docks a form in a new anchor-bar window of the drawing control.
	/// </summary>
	public class AnchorBars
	{
		public void Anchor(Microsoft.Office.Interop.Visio.Application app, System.Windows.Forms.Form form)
		{
			Window window = app.ActiveWindow.Windows.Add(form.Text, 0, (int)VisWinTypes.visAnchorBarAddon, 0, 0, form.Width, form.Height, "", "", 0);
			form.TopLevel = false;
			form.FormBorderStyle = FormBorderStyle.None;
			form.Dock = DockStyle.Fill;
			Control.FromHandle(new IntPtr(window.WindowHandle32)).Controls.Add(form);
			form.Show();
		}
	}
}
