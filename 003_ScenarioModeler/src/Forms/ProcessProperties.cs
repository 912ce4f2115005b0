using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Modeler.Forms
{
	/// <summary>
	/// Edits the name and the description of the workflow of a page. After the dialog xmlWorkflow is the edited
	/// workflow, or null when it was cancelled.
	/// </summary>
	public class ProcessProperties : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public XMLWorkflow xmlWorkflow = null;
		private XMLWorkflow vWorkflow;

		public ProcessProperties(string sName, ref XMLWorkflows workflows)
		{
			InitializeComponent();

			// A page without a workflow gets one, named after the page.
			vWorkflow = workflows.GetWorkflowByName(sName);
			if (vWorkflow == null)
			{
				vWorkflow = new XMLWorkflow();
				vWorkflow.Name = sName;
				// The new workflow is added to the list at once, so it stays there even if the
				// dialog is cancelled.
				workflows.Add(vWorkflow);
			}
			txtName.Text = vWorkflow.Name;
			txtDescription.Text = vWorkflow.Description;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(16, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(80, 16);
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(104, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(280, 22);
			this.txtName.TabIndex = 0;
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(16, 52);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(80, 16);
			this.lblDescription.Text = "Description";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(104, 48);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(280, 96);
			this.txtDescription.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(224, 156);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 156);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// ProcessProperties
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 192);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProcessProperties";
			this.Text = "Process Properties";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The edits go onto the workflow object held in the list itself.
			vWorkflow.Name = txtName.Text;
			vWorkflow.Description = txtDescription.Text;
			xmlWorkflow = vWorkflow;
			// Setting DialogResult closes the modal dialog. Cancel closes through its own
			// DialogResult and leaves xmlWorkflow null.
			DialogResult = DialogResult.OK;
		}
	}
}
