using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Visio;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Modeler
{
	/// <summary>
	/// Edits the transition kept in a Flow connector's Data1: From and To are shown (taken from the
	/// glued shapes when Data1 has none) and saved with the value that selects the transition.
	/// </summary>
	public class FormTransition : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Shape m_Shape;
		private XMLTransition xmlTransition = new XMLTransition();

		public FormTransition(Shape oShape)
		{
			InitializeComponent();
			m_Shape = oShape;
			if (oShape.Data1 != "")
				xmlTransition.Parse(oShape.Data1);
			// A Flow drawn here has none yet: the activity glued at its begin is From, the one at its end is To.
			if (xmlTransition.From == "" && xmlTransition.To == "")
				foreach (Connect connect in oShape.Connects)
				{
					XMLActivity xmlActivity = new XMLActivity();
					xmlActivity.Parse(connect.ToSheet.Data1);
					if (connect.FromPart == (int)VisFromParts.visBegin)
						xmlTransition.From = xmlActivity.Name;
					else if (connect.FromPart == (int)VisFromParts.visEnd)
						xmlTransition.To = xmlActivity.Name;
				}
			lblFrom.Text = "From: " + xmlTransition.From;
			lblTo.Text = "To: " + xmlTransition.To;
			txtValue.Text = xmlTransition.Value;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFrom = new System.Windows.Forms.Label();
			this.lblTo = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFrom
			// 
			this.lblFrom.Location = new System.Drawing.Point(12, 12);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(360, 20);
			this.lblFrom.TabIndex = 0;
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(12, 38);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(360, 20);
			this.lblTo.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 67);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.TabIndex = 2;
			this.label1.Text = "Value";
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(80, 64);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(292, 22);
			this.txtValue.TabIndex = 3;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(216, 100);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 30);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(297, 100);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FormTransition
			// 
			this.ClientSize = new System.Drawing.Size(384, 142);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Name = "FormTransition";
			this.Text = "Transition";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			xmlTransition.Value = txtValue.Text;
			m_Shape.Data1 = xmlTransition.GetXML();
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
