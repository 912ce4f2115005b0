using System;
using Microsoft.Office.Interop.Visio;
using AxMicrosoft.Office.Interop.VisOcx;

namespace Scenario.Modeler
{
	/// <summary>
	/// Helpers for the drawing control: masters, dropped shapes and mouse points.
	/// </summary>
	public static class Utility
	{
		/// <summary>
		/// Empty for a shape without a master (a connector drawn by hand, a rectangle).
		/// </summary>
		public static string GetMasterNameU(Shape oShape)
		{
			if (oShape.Master == null)
				return string.Empty;
			return oShape.Master.NameU;
		}

		/// <summary>
		/// Fits the page in the drawing window.
		/// </summary>
		public static void setUpVisioDrawing(AxDrawingControl drawingControl)
		{
			drawingControl.Window.Zoom = -1;
		}

		public static Shape CreateTextOnlyShape(Page page, string sMaster, string sText)
		{
			return CreateTextOnlyShape(page, sMaster, sText, 1, 1, 0, 0);
		}

		/// <summary>
		/// Drops the master named sMaster (looked for in every open document) in the middle of
		/// the box x..x+dx, y..y+dy and writes sText on it.
		/// </summary>
		public static Shape CreateTextOnlyShape(Page page, string sMaster, string sText, double x, double y, double dx, double dy)
		{
			Master master = null;
			foreach (Document document in ((IVDocument)page.Document).Application.Documents)
			{
				foreach (Master m in document.Masters)
				{
					if (master == null && m.NameU == sMaster)
						master = m;
				}
			}
			Shape shape = page.Drop(master, x + dx / 2, y + dy / 2);
			shape.Text = sText;
			return shape;
		}

		/// <summary>
		/// The topmost shape of the active page whose extents hold the drawing point x,y, or null.
		/// </summary>
		public static Shape GetClickedShape(AxDrawingControl drawingControl, double x, double y)
		{
			Shape shapeClicked = null;
			Shapes shapes = drawingControl.Document.Application.ActivePage.Shapes;
			for (int i = 1; i <= shapes.Count; i++)
			{
				double left, bottom, right, top;
				shapes[i].BoundingBox((short)VisBoundingBoxArgs.visBBoxExtents, out left, out bottom, out right, out top);
				if (x >= left && x <= right && y >= bottom && y <= top)
					shapeClicked = shapes[i];
			}
			return shapeClicked;
		}

		/// <summary>
		/// The drawing point x,y in pixels of the drawing control.
		/// </summary>
		public static System.Drawing.Point MapVisioToWindows(AxDrawingControl drawingControl, double x, double y)
		{
			int iLeft, iTop, iWidth, iHeight;
			double dLeft, dTop, dWidth, dHeight;
			drawingControl.Window.GetWindowRect(out iLeft, out iTop, out iWidth, out iHeight);
			drawingControl.Window.GetViewRect(out dLeft, out dTop, out dWidth, out dHeight);
			return new System.Drawing.Point(iLeft + (int)((x - dLeft) * iWidth / dWidth), iTop + (int)((dTop - y) * iHeight / dHeight));
		}
	}
}
