using System;
using System.Windows.Forms;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Modeler
{
	/// <summary>
	/// Edits one attribute's name and value. xmlAttribute holds the edited copy after Save and
	/// stays null on Cancel or when the window is closed.
	/// </summary>
	public class FormAttribute : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;

		public XMLAttribute xmlAttribute = null;

		public FormAttribute(XMLAttribute vAttribute)
		{
			InitializeComponent();
			txtName.Text = vAttribute.Name;
			txtValue.Text = vAttribute.Value;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "Name";
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.Text = "Value";
			this.txtName.Location = new System.Drawing.Point(80, 12);
			this.txtName.Size = new System.Drawing.Size(300, 22);
			this.txtValue.Location = new System.Drawing.Point(80, 42);
			this.txtValue.Size = new System.Drawing.Size(300, 22);
			this.btnSave.Location = new System.Drawing.Point(220, 80);
			this.btnSave.Size = new System.Drawing.Size(75, 30);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnCancel.Location = new System.Drawing.Point(305, 80);
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.ClientSize = new System.Drawing.Size(394, 122);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.txtName, this.txtValue, this.btnSave, this.btnCancel });
			this.Name = "FormAttribute";
			this.Text = "Attribute";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			xmlAttribute = new XMLAttribute(txtName.Text, txtValue.Text);
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
