// Stand-in for the Visio interop windows (Microsoft.Office.Interop.Visio Window, Windows): the drawing control's
// window and the panels docked in it. Not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Visio
{
	public interface IVWindow
	{
		Application Application { get; }
		void DockedStencils(out Array NameArray);
	}

	public class Window : IVWindow
	{
		internal Control Body;
		bool visible = true;
		public Application Application { get; }
		public Windows Windows { get; }
		public short Type { get; }
		public int ID { get; }
		public bool Visible { get => visible; set { visible = value; Body.Visible = value; } }
		// Handle of the window's panel: a form is placed in it through Control.FromHandle.
		public int WindowHandle32 => (int)Body.Handle.ToInt64();
		// Drawing window only: 1 is 96 pixels a unit; 0 or less fits the page in the window.
		public double Zoom { get => Application.Control.zoom; set { Application.Control.zoom = value; Application.Control.Redraw(); } }

		internal Window(Application app, Control body, VisWinTypes type, int id)
		{
			Application = app; Body = body; Type = (short)type; ID = id;
			Windows = new Windows { owner = this };
		}

		public void DockedStencils(out Array NameArray) { NameArray = Application.Control.Document.Stencils.ToArray(); }

		// Pixels, relative to the drawing control's client area.
		public void GetWindowRect(out int pnLeft, out int pnTop, out int pnWidth, out int pnHeight)
		{
			pnLeft = Body.Left; pnTop = Body.Top; pnWidth = Body.Width; pnHeight = Body.Height;
		}

		// Drawing units of the drawing window's visible area (top is the greatest y).
		public void GetViewRect(out double pdLeft, out double pdTop, out double pdWidth, out double pdHeight)
		{
			AxMicrosoft.Office.Interop.VisOcx.AxDrawingControl c = Application.Control;
			double s = c.PixelsPerUnit(out float ox, out float oy);
			pdLeft = -ox / s; pdTop = c.Document.PageHeight + oy / s;
			pdWidth = c.Window.Body.Width / s; pdHeight = c.Window.Body.Height / s;
		}
	}

	public class Windows : IEnumerable
	{
		internal Window owner;
		internal List<Window> list = new List<Window>();
		public short Count => (short)list.Count;
		public Window this[object nIndex] => list[Convert.ToInt32(nIndex) - 1];
		public IEnumerator GetEnumerator() => list.GetEnumerator();

		// Adds an anchor bar: a panel docked at the right of the drawing, nWidth pixels wide.
		public Window Add(object bstrCaption, object nFlags = null, object nType = null, object nLeft = null, object nTop = null, object nWidth = null,
			object nHeight = null, object bstrMergeID = null, object bstrMergeClass = null, object nMergePosition = null)
		{
			GroupBox body = new GroupBox { Text = Convert.ToString(bstrCaption), Dock = DockStyle.Right, Width = nWidth == null ? 200 : Convert.ToInt32(nWidth) };
			return owner.Application.Control.AddWindow(this, body, nType == null ? VisWinTypes.visAnchorBarAddon : (VisWinTypes)Convert.ToInt32(nType));
		}
	}
}
