using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Visio;

namespace Scenario.Modeler
{
	/// <summary>
	/// Shows the pages of a drawing one after the other, each as the drawing control exports it.
	/// </summary>
	public class PrintPreview : System.Windows.Forms.Form
	{
		private System.Windows.Forms.FlowLayoutPanel pnlPages;

		public PrintPreview()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pnlPages = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// pnlPages
			// 
			this.pnlPages.AutoScroll = true;
			this.pnlPages.BackColor = System.Drawing.Color.Gray;
			this.pnlPages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPages.Name = "pnlPages";
			// 
			// PrintPreview
			// 
			this.ClientSize = new System.Drawing.Size(640, 600);
			this.Controls.Add(this.pnlPages);
			this.Name = "PrintPreview";
			this.Text = "Print Preview";
			this.ResumeLayout(false);
		}
		#endregion

		public void PreviewDrawing(Document document)
		{
			string sFile = Path.GetTempFileName();
			foreach (Page page in document.Pages)
			{
				page.Export(sFile);
				Bitmap image;
				using (Image exported = Image.FromFile(sFile))
					image = new Bitmap(exported);
				PictureBox box = new PictureBox();
				box.Image = image;
				box.SizeMode = PictureBoxSizeMode.Zoom;
				box.Size = new Size(image.Width / 2, image.Height / 2);
				box.BackColor = Color.White;
				box.Margin = new Padding(10);
				pnlPages.Controls.Add(box);
			}
			File.Delete(sFile);
		}
	}
}
