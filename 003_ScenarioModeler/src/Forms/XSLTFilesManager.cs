using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Scenario.WorkflowEngine;

namespace Scenario.Modeler.Forms
{
	/// <summary>
	/// Lists the checks that Check runs (the entries of checkslist.xml in the engine's check-list folder), adds one
	/// (copies an .xslt there and adds its entry) and removes one (its entry and its file).
	/// </summary>
	public class XSLTFilesManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstChecks;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		private Scenario.Modeler.MainForm mainForm;
		private string sFolder;
		private string sListFile;
		private XmlDocument checks = new XmlDocument();

		public XSLTFilesManager()
		{
			InitializeComponent();
			sFolder = Engine.FolderHelper.GetFolder(Scenario.WAPI.FolderHelper.FolderType.CheckList);
			sListFile = Path.Combine(sFolder, "checkslist.xml");
			// Load throws when checkslist.xml is missing or is not valid XML, and then the form is
			// not created.
			checks.Load(sListFile);
			ShowChecks();
		}

		public Scenario.Modeler.MainForm MainForm
		{
			get { return mainForm; }
			set { mainForm = value; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstChecks = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// lstChecks
			// 
			this.lstChecks.Location = new System.Drawing.Point(12, 12);
			this.lstChecks.Name = "lstChecks";
			this.lstChecks.Size = new System.Drawing.Size(280, 200);
			this.lstChecks.TabIndex = 0;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(304, 12);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Add...";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(304, 44);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(80, 24);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(304, 188);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "XSLT files (*.xslt)|*.xslt";
			// 
			// XSLTFilesManager
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(396, 224);
			this.Controls.Add(this.lstChecks);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "XSLTFilesManager";
			this.Text = "Manage Check";
			this.ResumeLayout(false);
		}
		#endregion

		private void ShowChecks()
		{
			lstChecks.Items.Clear();
			foreach (XmlNode check in checks.DocumentElement.ChildNodes)
				lstChecks.Items.Add(check.Attributes["File"].Value);
		}

		private void AddCheck(string sFile)
		{
			string sName = Path.GetFileNameWithoutExtension(sFile);
			// A file of the same name is overwritten, but a new entry is still appended. Adding
			// the same name twice lists it twice.
			File.Copy(sFile, Path.Combine(sFolder, sName + ".xslt"), true);
			XmlElement check = checks.CreateElement("Check");
			check.SetAttribute("File", sName);
			checks.DocumentElement.AppendChild(check);
			// The list is saved at once, and Close does not undo it.
			checks.Save(sListFile);
			ShowChecks();
		}

		private void RemoveCheck(int index)
		{
			// The list box shows the entries in document order, so its index picks the same node.
			XmlNode check = checks.DocumentElement.ChildNodes[index];
			File.Delete(Path.Combine(sFolder, check.Attributes["File"].Value + ".xslt"));
			checks.DocumentElement.RemoveChild(check);
			checks.Save(sListFile);
			ShowChecks();
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				AddCheck(openFileDialog1.FileName);
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected.
			if (lstChecks.SelectedIndex >= 0)
				RemoveCheck(lstChecks.SelectedIndex);
		}
	}
}
