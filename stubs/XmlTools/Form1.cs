// Stand-in for the outside XML data editor tool (xmlDbEditor.Form1): opens an XML file as a DataSet, shows a table of
// it in a grid for editing and saves the DataSet back. Not the original tool.
using System;
using System.Data;
using System.Windows.Forms;

namespace xmlDbEditor
{
	public class Form1 : Form
	{
		readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
		readonly ToolStripComboBox cmbTables = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		DataSet data = new DataSet();

		public Form1()
		{
			ToolStrip bar = new ToolStrip();
			bar.Items.Add("Open...", null, (o, e) => { OpenFileDialog d = new OpenFileDialog { Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*" }; if (d.ShowDialog(this) == DialogResult.OK) Open(d.FileName); });
			bar.Items.Add("Save as...", null, (o, e) => { SaveFileDialog d = new SaveFileDialog { Filter = "XML files (*.xml)|*.xml" }; if (d.ShowDialog(this) == DialogResult.OK) Save(d.FileName); });
			bar.Items.Add(cmbTables);
			cmbTables.SelectedIndexChanged += (o, e) => grid.DataSource = data.Tables[cmbTables.SelectedIndex];
			Controls.Add(grid);
			Controls.Add(bar);
			Text = "XML DB";
			ClientSize = new System.Drawing.Size(640, 480);
		}

		public void Open(string file)
		{
			data = new DataSet();
			data.ReadXml(file);
			cmbTables.Items.Clear();
			foreach (DataTable table in data.Tables) cmbTables.Items.Add(table.TableName);
			if (cmbTables.Items.Count > 0) cmbTables.SelectedIndex = 0;
			Text = "XML DB - " + System.IO.Path.GetFileName(file);
		}

		public void Save(string file)
		{
			grid.EndEdit();
			data.WriteXml(file);
		}
	}
}
