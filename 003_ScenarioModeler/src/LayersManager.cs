using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Visio;

namespace Scenario.Modeler
{
	/// <summary>
	/// Lists the layers of each page and deletes the selected layer with its shapes.
	/// </summary>
	public class LayersManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView tvLayers;
		private System.Windows.Forms.Button btnDelete;

		private Pages pages;

		public LayersManager()
		{
			InitializeComponent();
		}

		public Pages Pages
		{
			get { return pages; }
			set { pages = value; ShowLayers(); }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.tvLayers = new System.Windows.Forms.TreeView();
			this.btnDelete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tvLayers
			// 
			this.tvLayers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvLayers.HideSelection = false;
			this.tvLayers.Name = "tvLayers";
			this.tvLayers.TabIndex = 0;
			// 
			// btnDelete
			// 
			this.btnDelete.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(200, 24);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "Delete layer and shapes";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// LayersManager
			// 
			this.ClientSize = new System.Drawing.Size(200, 300);
			this.Controls.Add(this.tvLayers);
			this.Controls.Add(this.btnDelete);
			this.Name = "LayersManager";
			this.Text = "Layers";
			this.ResumeLayout(false);
		}
		#endregion

		private void ShowLayers()
		{
			tvLayers.Nodes.Clear();
			foreach (Page page in pages)
			{
				TreeNode pageNode = tvLayers.Nodes.Add(page.Name);
				foreach (Layer layer in page.Layers)
					pageNode.Nodes.Add(layer.Name).Tag = layer;
			}
			tvLayers.ExpandAll();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (tvLayers.SelectedNode != null && tvLayers.SelectedNode.Tag != null)
			{
				((Layer)tvLayers.SelectedNode.Tag).Delete(1);
				ShowLayers();
			}
		}
	}
}
