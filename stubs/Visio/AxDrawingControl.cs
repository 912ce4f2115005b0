// Stand-in for the WinForms wrapper of the Visio drawing control (AxMicrosoft.Office.Interop.VisOcx): a plain
// Control that paints the active page, shows page tabs and docked windows, and raises the control's events.
// Not the real control. Its OLE object (GetOcx) answers IOleCommandTarget alone and accepts every command.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Microsoft.Office.Interop.Visio;

namespace AxMicrosoft.Office.Interop.VisOcx
{
	public delegate void EVisOcx_MouseUpEventHandler(object sender, EVisOcx_MouseUpEvent e);
	public delegate void EVisOcx_BeforeWindowClosedEventHandler(object sender, EVisOcx_BeforeWindowClosedEvent e);
	public delegate void EVisOcx_PageAddedEventHandler(object sender, EVisOcx_PageAddedEvent e);
	public delegate void EVisOcx_BeforeShapeTextEditEventHandler(object sender, EVisOcx_BeforeShapeTextEditEvent e);
	public delegate void EVisOcx_ShapeAddedEventHandler(object sender, EVisOcx_ShapeAddedEvent e);
	public delegate void EVisOcx_BeforePageDeleteEventHandler(object sender, EVisOcx_BeforePageDeleteEvent e);

	public class EVisOcx_MouseUpEvent
	{
		public int button;
		public int keyButtonState;
		public double x;
		public double y;
		public bool cancelDefault;
		public EVisOcx_MouseUpEvent(int button, int keyButtonState, double x, double y, bool cancelDefault)
		{
			this.button = button; this.keyButtonState = keyButtonState; this.x = x; this.y = y; this.cancelDefault = cancelDefault;
		}
	}

	public class EVisOcx_BeforeWindowClosedEvent
	{
		public Window window;
		public EVisOcx_BeforeWindowClosedEvent(Window window) { this.window = window; }
	}

	public class EVisOcx_PageAddedEvent
	{
		public Page page;
		public EVisOcx_PageAddedEvent(Page page) { this.page = page; }
	}

	public class EVisOcx_BeforePageDeleteEvent
	{
		public Page page;
		public EVisOcx_BeforePageDeleteEvent(Page page) { this.page = page; }
	}

	public class EVisOcx_ShapeAddedEvent
	{
		public Shape shape;
		public EVisOcx_ShapeAddedEvent(Shape shape) { this.shape = shape; }
	}

	public class EVisOcx_BeforeShapeTextEditEvent
	{
		public Shape shape;
		public EVisOcx_BeforeShapeTextEditEvent(Shape shape) { this.shape = shape; }
	}

	public class AxDrawingControl : Control, ISupportInitialize
	{
		readonly Microsoft.Office.Interop.Visio.Application app = new Microsoft.Office.Interop.Visio.Application();
		readonly Canvas canvas;
		readonly ToolStrip tabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden };
		Document document;
		string src;
		int nextWindowID = 200;
		internal double zoom = -1;
		internal Page ActivePage;
		internal Shape Selected;

		public event EVisOcx_MouseUpEventHandler MouseUpEvent;
		public event EVisOcx_BeforeWindowClosedEventHandler BeforeWindowClosed;
		public event EVisOcx_PageAddedEventHandler PageAdded;
		public event EVisOcx_BeforeShapeTextEditEventHandler BeforeShapeTextEdit;
		public event EVisOcx_ShapeAddedEventHandler ShapeAdded;
		public event EVisOcx_BeforePageDeleteEventHandler BeforePageDelete;

		public AxDrawingControl()
		{
			app.Control = this;
			canvas = new Canvas(this);
			Controls.Add(tabs);
			Controls.Add(canvas);
			Window = new Window(app, canvas, VisWinTypes.visDrawing, nextWindowID++);
			Document d = new Document();
			d.Pages.list.Add(new Page(d, "Page-1"));
			SetDocument(d, "");
		}

		/// <summary>
		/// In this stub the value is only stored. On the real AxHost wrapper, OcxState carries the
		/// persisted state into the ActiveX control when it is created.
		/// </summary>
		public AxHost.State OcxState { get; set; }
		public Document Document => document;
		public Window Window { get; }
		/// <summary>
		/// Each call builds a new proxy, whereas AxHost.GetOcx returns the one underlying ActiveX
		/// object.
		/// </summary>
		public object GetOcx() => new OleObject().GetTransparentProxy();
		/// <summary>
		/// Both do nothing in this stub. The real AxHost uses them to hold back creating the
		/// ActiveX control until initialization ends.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }

		// Setting it loads the drawing (a missing or unreadable file throws) with the stencils it lists.
		public string Src
		{
			get => src;
			set { SetDocument(Document.Load(value), Path.GetDirectoryName(Path.GetFullPath(value))); src = value; }
		}

		void SetDocument(Document d, string dir)
		{
			foreach (Window w in Window.Windows.list.Where(w => w.Type == (short)VisWinTypes.visDockedStencilBuiltIn).ToList())
			{
				Window.Windows.list.Remove(w);
				w.Body.Dispose();
			}
			app.Documents.list.Clear();
			app.Documents.list.Add(d);
			d.Application = app;
			if (d.Pages.list.Count == 0) d.Pages.list.Add(new Page(d, "Page-1"));
			document = d;
			ActivePage = d.Pages.list[0];
			Selected = null;
			foreach (string name in d.Stencils)
			{
				// A stencil is looked for beside the drawing, then beside this assembly.
				string file = Path.Combine(dir, name);
				if (!File.Exists(file)) file = Path.Combine(Path.GetDirectoryName(typeof(AxDrawingControl).Assembly.Location), name);
				Document stencil = Document.Load(file);
				stencil.Name = name;
				stencil.Application = app;
				app.Documents.list.Add(stencil);
				ListView list = new ListView { Dock = DockStyle.Fill, View = View.List };
				foreach (Master m in stencil.Masters) list.Items.Add(new ListViewItem(m.Name) { Tag = m });
				list.ItemDrag += (o, e) => list.DoDragDrop(((ListViewItem)e.Item).Tag, DragDropEffects.Copy);
				GroupBox body = new GroupBox { Text = name, Dock = DockStyle.Left, Width = 150 };
				body.Controls.Add(list);
				AddWindow(Window.Windows, body, VisWinTypes.visDockedStencilBuiltIn);
			}
			Redraw();
		}

		internal Window AddWindow(Windows into, Control body, VisWinTypes type)
		{
			Controls.Add(body);
			canvas.BringToFront();
			Window w = new Window(app, body, type, nextWindowID++);
			into.list.Add(w);
			return w;
		}

		internal void Redraw()
		{
			tabs.Items.Clear();
			foreach (Page p in document.Pages.list)
				tabs.Items.Add(new ToolStripButton(p.Name, null, (o, e) => { ActivePage = p; Selected = null; Redraw(); }) { Checked = p == ActivePage });
			tabs.Items.Add(new ToolStripButton("+", null, (o, e) => document.Pages.Add()));
			tabs.Items.Add(new ToolStripButton("x", null, (o, e) => { if (document.Pages.Count > 1) ActivePage.Delete(0); }));
			canvas.Invalidate();
		}

		internal void RaisePageAdded(Page p) => PageAdded?.Invoke(this, new EVisOcx_PageAddedEvent(p));
		internal void RaiseBeforePageDelete(Page p) => BeforePageDelete?.Invoke(this, new EVisOcx_BeforePageDeleteEvent(p));
		internal void RaiseShapeAdded(Shape s) => ShapeAdded?.Invoke(this, new EVisOcx_ShapeAddedEvent(s));

		// Pixels a drawing unit on the canvas; the page's top-left corner is at ox,oy.
		internal double PixelsPerUnit(out float ox, out float oy)
		{
			ox = oy = 10;
			if (zoom > 0) return zoom * 96;
			return Math.Max(0.01, Math.Min((canvas.Width - 20) / document.PageWidth, (canvas.Height - 20) / document.PageHeight));
		}

		void ToDrawing(Point p, out double x, out double y)
		{
			double s = PixelsPerUnit(out float ox, out float oy);
			x = (p.X - ox) / s;
			y = document.PageHeight - (p.Y - oy) / s;
		}

		void MouseUpAt(MouseEventArgs e)
		{
			int button = e.Button == MouseButtons.Left ? 1 : e.Button == MouseButtons.Right ? 2 : e.Button == MouseButtons.Middle ? 16 : 0;
			int keys = button | ((ModifierKeys & Keys.Shift) != 0 ? 4 : 0) | ((ModifierKeys & Keys.Control) != 0 ? 8 : 0);
			ToDrawing(e.Location, out double x, out double y);
			EVisOcx_MouseUpEvent args = new EVisOcx_MouseUpEvent(button, keys, x, y, false);
			MouseUpEvent?.Invoke(this, args);
			if (args.cancelDefault) return;
			// Default actions: a left click selects the shape under the mouse, a right click offers to delete it.
			Shape s = ActivePage.ShapeAt(x, y);
			if (button == 1) { Selected = s; Redraw(); }
			if (button == 2 && s != null) new ContextMenu(new[] { new MenuItem("Delete", (o, a) => s.Delete()) }).Show(canvas, e.Location);
		}

		void DoubleClickAt(MouseEventArgs e)
		{
			ToDrawing(e.Location, out double x, out double y);
			Shape s = ActivePage.ShapeAt(x, y);
			if (s != null) BeforeShapeTextEdit?.Invoke(this, new EVisOcx_BeforeShapeTextEditEvent(s));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !IsDisposed) BeforeWindowClosed?.Invoke(this, new EVisOcx_BeforeWindowClosedEvent(Window));
			base.Dispose(disposing);
		}

		// The control's OLE object: a cast to an interface with IOleCommandTarget's IID succeeds, and every call
		// on it (Exec, QueryStatus) returns S_OK.
		class OleObject : RealProxy, IRemotingTypeInfo
		{
			static readonly Guid IID_IOleCommandTarget = new Guid("B722BCCB-4E68-101B-A2BC-00AA00404770");

			public OleObject() : base(typeof(MarshalByRefObject)) { }

			public string TypeName { get; set; }
			public bool CanCastTo(Type type, object o) => type.IsInterface && type.GUID == IID_IOleCommandTarget;
			public override IMessage Invoke(IMessage msg) => new ReturnMessage(0, null, 0, null, (IMethodCallMessage)msg);
		}

		class Canvas : Control
		{
			readonly AxDrawingControl c;

			public Canvas(AxDrawingControl c)
			{
				this.c = c;
				Dock = DockStyle.Fill;
				BackColor = Color.Gray;
				DoubleBuffered = true;
				AllowDrop = true;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				double s = c.PixelsPerUnit(out float ox, out float oy);
				c.ActivePage.Paint(e.Graphics, s, ox, oy, c.Selected, Font);
			}

			protected override void OnResize(EventArgs e) { base.OnResize(e); Invalidate(); }
			protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); c.MouseUpAt(e); }
			protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); c.DoubleClickAt(e); }

			protected override void OnDragEnter(DragEventArgs e)
			{
				e.Effect = e.Data.GetDataPresent(typeof(Master)) ? DragDropEffects.Copy : DragDropEffects.None;
			}

			protected override void OnDragDrop(DragEventArgs e)
			{
				c.ToDrawing(PointToClient(new Point(e.X, e.Y)), out double x, out double y);
				c.ActivePage.Drop(e.Data.GetData(typeof(Master)), x, y);
			}
		}
	}
}
