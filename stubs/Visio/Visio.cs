// Stand-in for the Visio interop object model (Microsoft.Office.Interop.Visio): plain in-memory documents,
// pages, shapes, masters and layers, loaded from and saved to the stand-in's own XML format. Not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AxMicrosoft.Office.Interop.VisOcx;

namespace Microsoft.Office.Interop.Visio
{
	/// <summary>
	/// fRenumberPages is ignored here; in Visio a non-zero value renumbers the default names of the
	/// pages that remain.
	/// </summary>
	public enum VisFromParts { visBegin = 9, visEnd = 12 }

	public enum VisBoundingBoxArgs { visBBoxExtents = 4 }

	public enum VisWinTypes
	{
		visInvalWinID = -1, visDrawing = 1, visStencil = 2, visSheet = 3, visIcon = 4, visApplication = 5,
		visAnchorBarBuiltIn = 6, visDockedStencilBuiltIn = 7, visDrawingAddon = 8, visStencilAddon = 9,
		visAnchorBarAddon = 10, visDockedStencilAddon = 11, visMasterWin = 64, visMasterGroupWin = 96,
		visPageWin = 128, visPageGroupWin = 160, visWinIDPanZoom = 1653, visWinIDCustProp = 1658,
		visWinIDShapeSearch = 1669, visWinIDSizePos = 1670, visWinIDDrawingExplorer = 1721,
		visWinIDFormulaTracing = 1781, visWinIDMasterExplorer = 1916, visWinIDStencilExplorer = 1919
	}

	static class Items
	{
		// 1-based index, or a name: both throw when the collection does not hold it.
		internal static T Get<T>(List<T> list, object key, Func<T, string> name)
		{
			// A missing name or index throws the list's or LINQ's own exception
			// (ArgumentOutOfRangeException or InvalidOperationException) in this stub, unlike
			// Visio, whose collections raise a COMException; names are matched against Name only.
			return key is string s ? list.First(x => name(x) == s) : list[Convert.ToInt32(key) - 1];
		}
	}

	public interface IVApplication
	{
		int OnDataChangeDelay { get; set; }
		Window ActiveWindow { get; }
		Documents Documents { get; }
		object SaveAsWebObject { get; }
		Page ActivePage { get; }
	}

	public class Application : IVApplication
	{
		internal AxDrawingControl Control;
		public int OnDataChangeDelay { get; set; }
		public Window ActiveWindow => Control.Window;
		public Documents Documents { get; } = new Documents();
		public object SaveAsWebObject => new SaveAsWeb.VisSaveAsWeb();
		public Page ActivePage => Control.ActivePage;
	}

	public interface IVDocuments : IEnumerable
	{
		Document this[object NameOrIndex] { get; }
	}

	public class Documents : IVDocuments
	{
		internal List<Document> list = new List<Document>();
		public Document this[object NameOrIndex] => Items.Get(list, NameOrIndex, d => d.Name);
		public IEnumerator GetEnumerator() => list.GetEnumerator();
	}

	public interface IVDocument
	{
		Application Application { get; }
		Pages Pages { get; }
		Masters Masters { get; }
		string Name { get; }
	}

	public class Document : IVDocument
	{
		public Application Application { get; internal set; }
		public Pages Pages { get; }
		public Masters Masters { get; } = new Masters();
		public string Name { get; internal set; } = "Drawing1";
		public bool Saved { get; set; } = true;
		bool landscape;
		public bool PrintLandscape { get => landscape; set { landscape = value; Changed(); } }
		internal List<string> Stencils = new List<string>();
		Dictionary<string, string> solutions = new Dictionary<string, string>();
		/// <summary>
		/// Every page here is a fixed letter sheet, 8.5 by 11 units, turned by PrintLandscape; in
		/// Visio the page size is a setting of each page, apart from print orientation.
		/// </summary>
		internal double PageWidth => landscape ? 11 : 8.5;
		internal double PageHeight => landscape ? 8.5 : 11;

		public Document() { Pages = new Pages { doc = this }; }

		// The control that shows this document, if any: it paints it and raises its events.
		internal AxDrawingControl Ctl => Application?.Control?.Document == this ? Application.Control : null;

		internal void Changed()
		{
			Saved = false;
			Ctl?.Redraw();
		}

		public bool get_SolutionXMLElementExists(string bstrName) => solutions.ContainsKey(bstrName);
		public string get_SolutionXMLElement(string bstrName) => solutions[bstrName];
		public void set_SolutionXMLElement(string bstrName, string bstrXML) { solutions[bstrName] = bstrXML; Saved = false; }

		public short SaveAs(string FileName)
		{
			new XElement("Drawing", new XAttribute("PrintLandscape", landscape),
				Stencils.Select(n => new XElement("Stencil", new XAttribute("Name", n))),
				solutions.Select(kv => new XElement("Solution", new XAttribute("Name", kv.Key), kv.Value)),
				Masters.list.Select(m => new XElement("Master", new XAttribute("ID", m.ID), new XAttribute("Name", m.Name),
					new XAttribute("NameU", m.NameU), new XAttribute("Width", m.Width), new XAttribute("Height", m.Height), new XAttribute("OneD", m.OneD))),
				Pages.list.Select(p => new XElement("Page", new XAttribute("Name", p.Name), p.Shapes.list.Select(s => s.ToXml()),
					p.Layers.list.Select(l => new XElement("Layer", new XAttribute("Name", l.Name), new XAttribute("Shapes", string.Join(" ", l.members.Select(s => s.ID)))))))
			).Save(FileName);
			Name = Path.GetFileName(FileName);
			Saved = true;
			return 0;
		}

		// Reads a drawing or a stencil; a missing or malformed file throws.
		internal static Document Load(string file)
		{
			XElement x = XElement.Load(file);
			Document d = new Document { Name = Path.GetFileName(file), landscape = (bool?)x.Attribute("PrintLandscape") ?? false };
			foreach (XElement e in x.Elements("Stencil")) d.Stencils.Add((string)e.Attribute("Name"));
			foreach (XElement e in x.Elements("Solution")) d.solutions[(string)e.Attribute("Name")] = e.Value;
			foreach (XElement e in x.Elements("Master"))
			{
				string name = (string)e.Attribute("Name");
				d.Masters.list.Add(new Master { ID = (int)e.Attribute("ID"), Name = name, NameU = (string)e.Attribute("NameU") ?? name,
					Width = (double?)e.Attribute("Width") ?? 1, Height = (double?)e.Attribute("Height") ?? 0.5, OneD = (bool?)e.Attribute("OneD") ?? false });
			}
			foreach (XElement e in x.Elements("Page"))
			{
				Page p = new Page(d, (string)e.Attribute("Name"));
				Dictionary<int, Shape> ids = new Dictionary<int, Shape>();
				p.Shapes.list.AddRange(e.Elements("Shape").Select(s => Shape.FromXml(s, p, ids)));
				foreach (Shape s in ids.Values)
				{
					s.BeginTo = s.beginId != null ? ids[s.beginId.Value] : null;
					s.EndTo = s.endId != null ? ids[s.endId.Value] : null;
				}
				foreach (XElement l in e.Elements("Layer"))
				{
					Layer layer = new Layer { page = p, Name = (string)l.Attribute("Name") };
					layer.members.AddRange(((string)l.Attribute("Shapes") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(i => ids[int.Parse(i)]));
					p.Layers.list.Add(layer);
				}
				p.NextID = ids.Keys.DefaultIfEmpty(0).Max() + 1;
				d.Pages.list.Add(p);
			}
			return d;
		}
	}

	public class Pages : IEnumerable
	{
		internal Document doc;
		internal List<Page> list = new List<Page>();
		public short Count => (short)list.Count;
		public Page this[object NameUIDOrIndex] => Items.Get(list, NameUIDOrIndex, p => p.Name);
		public IEnumerator GetEnumerator() => list.GetEnumerator();

		public Page Add()
		{
			int n = list.Count + 1;
			while (list.Any(p => p.Name == "Page-" + n)) n++;
			Page page = new Page(doc, "Page-" + n);
			list.Add(page);
			AxDrawingControl c = doc.Ctl;
			if (c != null) c.ActivePage = page;
			doc.Changed();
			c?.RaisePageAdded(page);
			return page;
		}
	}

	public class Page
	{
		public Document Document { get; }
		string name;
		public string Name { get => name; set { name = value; Document.Changed(); } }
		public Shapes Shapes { get; } = new Shapes();
		public Layers Layers { get; }
		internal int NextID = 1;

		internal Page(Document d, string n) { Document = d; name = n; Layers = new Layers { page = this }; }

		Shape Add(Shape s, string baseName)
		{
			s.page = this;
			s.ID = NextID++;
			s.Name = s.NameU = s.Master == null || Shapes.list.Any(o => o.NameU == baseName) ? baseName + "." + s.ID : baseName;
			Shapes.list.Add(s);
			Document.Changed();
			return s;
		}

		public Shape DrawRectangle(double x1, double y1, double x2, double y2)
		{
			return Add(new Shape { PinX = (x1 + x2) / 2, PinY = (y1 + y2) / 2, Width = Math.Abs(x2 - x1), Height = Math.Abs(y2 - y1) }, "Sheet");
		}

		// Drops a master (of any document) with its centre at x,y; the drawing keeps its own copy of the master.
		// A 1-D master dropped onto a shape while another shape of this page is selected is glued from that one to it.
		public Shape Drop(object ObjectToDrop, double xPos, double yPos)
		{
			Master m = (Master)ObjectToDrop;
			Master local = Document.Masters.list.FirstOrDefault(o => o.NameU == m.NameU);
			if (local == null)
			{
				local = new Master { ID = Document.Masters.list.Select(o => o.ID).DefaultIfEmpty(0).Max() + 1, Name = m.Name, NameU = m.NameU, Width = m.Width, Height = m.Height, OneD = m.OneD };
				Document.Masters.list.Add(local);
			}
			AxDrawingControl c = Document.Ctl;
			Shape target = ShapeAt(xPos, yPos), from = c?.Selected;
			Shape s = Add(new Shape { Master = local, PinX = xPos, PinY = yPos, Width = local.Width, Height = local.Height, OneD = local.OneD }, local.NameU);
			if (s.OneD && target != null && from != null && from != target && from.page == this)
			{
				s.BeginTo = from;
				s.EndTo = target;
			}
			c?.RaiseShapeAdded(s);
			return s;
		}

		/// <summary>
		/// fRenumberPages is ignored here; in Visio a non-zero value renumbers the default names of
		/// the pages that remain.
		/// </summary>
		public void Delete(short fRenumberPages)
		{
			AxDrawingControl c = Document.Ctl;
			c?.RaiseBeforePageDelete(this);
			Document.Pages.list.Remove(this);
			if (c != null && c.ActivePage == this) c.ActivePage = Document.Pages.list[0];
			Document.Changed();
		}

		// Writes a PNG of the page as it is painted on screen (72 pixels a unit).
		public void Export(string FileName)
		{
			// Visio picks the export format from the file name's extension; this stub writes PNG
			// for any extension.
			using (Bitmap b = new Bitmap((int)(Document.PageWidth * 72), (int)(Document.PageHeight * 72)))
			{
				using (Graphics g = Graphics.FromImage(b)) Paint(g, 72, 0, 0, null, SystemFonts.DefaultFont);
				b.Save(FileName, ImageFormat.Png);
			}
		}

		internal void Paint(Graphics g, double scale, float ox, float oy, Shape selected, Font font)
		{
			double h = Document.PageHeight;
			Func<double, double, PointF> at = (x, y) => new PointF(ox + (float)(x * scale), oy + (float)((h - y) * scale));
			g.FillRectangle(Brushes.White, ox, oy, (float)(Document.PageWidth * scale), (float)(h * scale));
			foreach (Shape s in Shapes.list) s.Paint(g, at, selected, font);
		}

		internal Shape ShapeAt(double x, double y) => Shapes.list.LastOrDefault(s => s.Hit(x, y));
	}

	public class Shapes : IEnumerable
	{
		internal List<Shape> list = new List<Shape>();
		public short Count => (short)list.Count;
		public Shape this[object NameUIDOrIndex] => Items.Get(list, NameUIDOrIndex, s => s.Name);
		public IEnumerator GetEnumerator() => list.GetEnumerator();
	}

	public class Shape
	{
		static readonly StringFormat centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
		internal Page page;
		internal bool OneD;
		internal Shape BeginTo, EndTo;
		internal int? beginId, endId;
		string text = "", data1 = "";
		public int ID { get; internal set; }
		public string Name { get; set; }
		public string NameU { get; internal set; }
		public Master Master { get; internal set; }
		public string Text { get => text; set { text = value ?? ""; page?.Document.Changed(); } }
		public string Data1 { get => data1; set { data1 = value ?? ""; page?.Document.Changed(); } }
		public string LineStyle { get; set; }
		public string FillStyle { get; set; }
		// Centre and size in drawing units (y grows upwards); a 1-D shape not glued runs across its width.
		public double PinX { get; set; }
		public double PinY { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public Shapes Shapes { get; } = new Shapes();
		public Connects Connects => new Connects(this);

		// Begin and end points of a 1-D shape, or the lower-left and upper-right corners of a 2-D one.
		internal double[] Ends()
		{
			if (!OneD) return new[] { PinX - Width / 2, PinY - Height / 2, PinX + Width / 2, PinY + Height / 2 };
			double[] e = { BeginTo?.PinX ?? PinX - Width / 2, BeginTo?.PinY ?? PinY, EndTo?.PinX ?? PinX + Width / 2, EndTo?.PinY ?? PinY };
			if (BeginTo != null) Border(BeginTo, e, 0, 2);
			if (EndTo != null) Border(EndTo, e, 2, 0);
			return e;
		}

		// Moves a glued end from the centre of the shape it is glued to onto that shape's border.
		static void Border(Shape to, double[] e, int i, int j)
		{
			double dx = e[j] - e[i], dy = e[j + 1] - e[i + 1];
			double t = Math.Min(1, Math.Min(to.Width / 2 / (Math.Abs(dx) + 1e-9), to.Height / 2 / (Math.Abs(dy) + 1e-9)));
			e[i] += t * dx; e[i + 1] += t * dy;
		}

		/// <summary>
		/// Flags is ignored: the box is always the extents from Ends, without sub-shapes, whereas
		/// Visio chooses what the box covers from the flag bits.
		/// </summary>
		public void BoundingBox(short Flags, out double lpr8Left, out double lpr8Bottom, out double lpr8Right, out double lpr8Top)
		{
			double[] e = Ends();
			lpr8Left = Math.Min(e[0], e[2]); lpr8Right = Math.Max(e[0], e[2]);
			lpr8Bottom = Math.Min(e[1], e[3]); lpr8Top = Math.Max(e[1], e[3]);
		}

		internal bool Hit(double x, double y)
		{
			double[] e = Ends();
			if (!OneD) return x >= e[0] && x <= e[2] && y >= e[1] && y <= e[3];
			double dx = e[2] - e[0], dy = e[3] - e[1];
			double k = Math.Max(0, Math.Min(1, ((x - e[0]) * dx + (y - e[1]) * dy) / (dx * dx + dy * dy + 1e-9)));
			return Math.Abs(e[0] + k * dx - x) + Math.Abs(e[1] + k * dy - y) < 0.1;
		}

		// Removes the shape from its page and layers; shapes glued to it come loose.
		public void Delete()
		{
			page.Shapes.list.Remove(this);
			if (page.Document.Ctl?.Selected == this) page.Document.Ctl.Selected = null;
			foreach (Layer l in page.Layers.list) l.members.Remove(this);
			foreach (Shape s in page.Shapes.list)
			{
				if (s.BeginTo == this) s.BeginTo = null;
				if (s.EndTo == this) s.EndTo = null;
			}
			page.Document.Changed();
		}

		internal void Paint(Graphics g, Func<double, double, PointF> at, Shape selected, Font font)
		{
			double[] e = Ends();
			PointF a = at(e[0], e[1]), z = at(e[2], e[3]);
			using (Pen pen = new Pen(this == selected ? Color.Blue : Color.Black))
			{
				if (!OneD) g.DrawRectangle(pen, a.X, z.Y, z.X - a.X, a.Y - z.Y);
				else { pen.CustomEndCap = new AdjustableArrowCap(4, 4); g.DrawLine(pen, a, z); }
			}
			g.DrawString(text, font, Brushes.Black, new PointF((a.X + z.X) / 2, (a.Y + z.Y) / 2), centred);
			foreach (Shape s in Shapes.list) s.Paint(g, at, selected, font);
		}

		internal XElement ToXml()
		{
			return new XElement("Shape", new XAttribute("ID", ID), new XAttribute("Name", Name), new XAttribute("NameU", NameU),
				Master == null ? null : new XAttribute("Master", Master.NameU), new XAttribute("Text", text), new XAttribute("Data1", data1),
				new XAttribute("PinX", PinX), new XAttribute("PinY", PinY), new XAttribute("Width", Width), new XAttribute("Height", Height),
				new XAttribute("OneD", OneD), BeginTo == null ? null : new XAttribute("BeginTo", BeginTo.ID), EndTo == null ? null : new XAttribute("EndTo", EndTo.ID),
				Shapes.list.Select(s => s.ToXml()));
		}

		internal static Shape FromXml(XElement e, Page p, Dictionary<int, Shape> ids)
		{
			string master = (string)e.Attribute("Master");
			Shape s = new Shape
			{
				page = p, ID = (int)e.Attribute("ID"), Name = (string)e.Attribute("Name"), NameU = (string)e.Attribute("NameU") ?? (string)e.Attribute("Name"),
				Master = p.Document.Masters.list.FirstOrDefault(m => m.NameU == master), text = (string)e.Attribute("Text") ?? "", data1 = (string)e.Attribute("Data1") ?? "",
				PinX = (double?)e.Attribute("PinX") ?? 0, PinY = (double?)e.Attribute("PinY") ?? 0, Width = (double?)e.Attribute("Width") ?? 1,
				Height = (double?)e.Attribute("Height") ?? 0.5, OneD = (bool?)e.Attribute("OneD") ?? false,
				beginId = (int?)e.Attribute("BeginTo"), endId = (int?)e.Attribute("EndTo")
			};
			ids[s.ID] = s;
			s.Shapes.list.AddRange(e.Elements("Shape").Select(c => FromXml(c, p, ids)));
			return s;
		}
	}

	public class Connects : IEnumerable
	{
		List<Connect> list = new List<Connect>();
		internal Connects(Shape s)
		{
			if (s.BeginTo != null) list.Add(new Connect { FromPart = (short)VisFromParts.visBegin, ToSheet = s.BeginTo });
			if (s.EndTo != null) list.Add(new Connect { FromPart = (short)VisFromParts.visEnd, ToSheet = s.EndTo });
		}
		public short Count => (short)list.Count;
		public IEnumerator GetEnumerator() => list.GetEnumerator();
	}

	public class Connect
	{
		public short FromPart { get; internal set; }
		public Shape ToSheet { get; internal set; }
	}

	public class Layers : IEnumerable
	{
		internal Page page;
		internal List<Layer> list = new List<Layer>();
		public IEnumerator GetEnumerator() => list.GetEnumerator();

		public Layer Add(string LayerName)
		{
			Layer l = new Layer { page = page, Name = LayerName };
			list.Add(l);
			return l;
		}
	}

	public class Layer
	{
		internal Page page;
		internal List<Shape> members = new List<Shape>();
		public string Name { get; set; }

		/// <summary>
		/// fPresMems is ignored and only the shape itself joins; in Visio, adding a group with
		/// fPresMems 0 also adds its member shapes.
		/// </summary>
		public void Add(Shape SheetObject, short fPresMems)
		{
			if (!members.Contains(SheetObject)) members.Add(SheetObject);
		}

		// Removes the layer; with fDeleteShapes not 0 its shapes are deleted too.
		public void Delete(short fDeleteShapes)
		{
			page.Layers.list.Remove(this);
			if (fDeleteShapes != 0) foreach (Shape s in members.ToList()) s.Delete();
			page.Document.Changed();
		}
	}

	public interface IVMaster
	{
		string NameU { get; }
		int ID { get; }
	}

	public class Master : IVMaster
	{
		internal double Width, Height;
		internal bool OneD;
		public int ID { get; internal set; }
		public string Name { get; internal set; }
		public string NameU { get; internal set; }
	}

	public interface IVMasters : IEnumerable
	{
		Master get_ItemFromID(int nID);
	}

	public class Masters : IVMasters
	{
		internal List<Master> list = new List<Master>();
		public Master get_ItemFromID(int nID) => list.First(m => m.ID == nID);
		public IEnumerator GetEnumerator() => list.GetEnumerator();
	}
}
