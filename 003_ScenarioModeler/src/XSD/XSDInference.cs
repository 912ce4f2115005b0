using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace Scenario.Modeler.XSD
{
	/// <summary>
	/// Shows the schema inferred from a chosen XML file, which can be saved.
	/// </summary>
	public class XSDInference : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnOpen;
		private System.Windows.Forms.ToolStripButton btnSave;
		private System.Windows.Forms.TextBox txtSchema;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		public XSDInference()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnOpen = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripButton();
			this.txtSchema = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnOpen, this.btnSave });
			this.toolStrip1.Name = "toolStrip1";
			// 
			// btnOpen
			// 
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Text = "Open XML...";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnSave
			// 
			this.btnSave.Name = "btnSave";
			this.btnSave.Text = "Save XSD...";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// txtSchema
			// 
			this.txtSchema.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSchema.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtSchema.Multiline = true;
			this.txtSchema.Name = "txtSchema";
			this.txtSchema.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSchema.WordWrap = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "XSD files (*.xsd)|*.xsd";
			// 
			// XSDInference
			// 
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.txtSchema);
			this.Controls.Add(this.toolStrip1);
			this.Name = "XSDInference";
			this.Text = "XSD Inference";
			this.toolStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void Infer(string sFile)
		{
			XmlSchemaSet schemas;
			using (XmlReader reader = XmlReader.Create(sFile))
				schemas = new XmlSchemaInference().InferSchema(reader);
			StringWriter writer = new StringWriter();
			foreach (XmlSchema schema in schemas.Schemas())
				schema.Write(writer);
			txtSchema.Text = writer.ToString();
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					Infer(openFileDialog1.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, "XSD Inference");
				}
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
				File.WriteAllText(saveFileDialog1.FileName, txtSchema.Text, System.Text.Encoding.Unicode);
		}
	}
}
