// Stand-in for the outside XSD editor tool (xmlSchemaEditor.SchemaEditor): opens an XSD as text, checks it by
// compiling it and saves it. Not the original tool.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace xmlSchemaEditor
{
	public class SchemaEditor : Form
	{
		readonly TextBox txtSchema = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true };
		readonly Label lblResult = new Label { Dock = DockStyle.Bottom, Height = 40 };
		string sFile;

		public SchemaEditor()
		{
			ToolStrip bar = new ToolStrip();
			bar.Items.Add("Open...", null, (o, e) => { OpenFileDialog d = new OpenFileDialog { Filter = "XSD files (*.xsd)|*.xsd|All files (*.*)|*.*" }; if (d.ShowDialog(this) == DialogResult.OK) Open(d.FileName); });
			bar.Items.Add("Check", null, (o, e) => Check());
			bar.Items.Add("Save as...", null, (o, e) => { SaveFileDialog d = new SaveFileDialog { Filter = "XSD files (*.xsd)|*.xsd", FileName = sFile }; if (d.ShowDialog(this) == DialogResult.OK) Save(d.FileName); });
			Controls.Add(txtSchema);
			Controls.Add(lblResult);
			Controls.Add(bar);
			Text = "XSD Editor";
			ClientSize = new System.Drawing.Size(640, 480);
		}

		public void Open(string file)
		{
			txtSchema.Text = File.ReadAllText(file);
			sFile = file;
			Text = "XSD Editor - " + Path.GetFileName(file);
		}

		// Compiles the text as a schema; the result line says "Schema is valid." or the first error.
		public bool Check()
		{
			try
			{
				XmlSchemaSet set = new XmlSchemaSet();
				using (XmlReader reader = XmlReader.Create(new StringReader(txtSchema.Text)))
					set.Add(null, reader);
				set.Compile();
				lblResult.Text = "Schema is valid.";
				return true;
			}
			catch (Exception ex) when (ex is XmlException || ex is XmlSchemaException)
			{
				lblResult.Text = ex.Message;
				return false;
			}
		}

		public void Save(string file)
		{
			File.WriteAllText(file, txtSchema.Text);
			sFile = file;
		}
	}
}
