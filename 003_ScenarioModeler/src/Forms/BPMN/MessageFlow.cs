using System;
using System.Windows.Forms;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Modeler.Forms.BPMN
{
	/// <summary>
	/// Edits the message kept in a Message Flow connector's Data1 (its From and To).
	/// </summary>
	public class MessageFlow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtFrom;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;

		private Microsoft.Office.Interop.Visio.Shape m_Shape;
		private XMLMessage xmlMessage = new XMLMessage();

		public MessageFlow(Microsoft.Office.Interop.Visio.Shape oShape)
		{
			InitializeComponent();
			m_Shape = oShape;
			if (oShape.Data1 != "")
				xmlMessage.Parse(oShape.Data1);
			txtFrom.Text = xmlMessage.From;
			txtTo.Text = xmlMessage.To;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFrom = new System.Windows.Forms.TextBox();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "From";
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.Text = "To";
			this.txtFrom.Location = new System.Drawing.Point(80, 12);
			this.txtFrom.Size = new System.Drawing.Size(292, 22);
			this.txtTo.Location = new System.Drawing.Point(80, 42);
			this.txtTo.Size = new System.Drawing.Size(292, 22);
			this.btnSave.Location = new System.Drawing.Point(216, 80);
			this.btnSave.Size = new System.Drawing.Size(75, 30);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnCancel.Location = new System.Drawing.Point(297, 80);
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.ClientSize = new System.Drawing.Size(384, 122);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.txtFrom, this.txtTo, this.btnSave, this.btnCancel });
			this.Name = "MessageFlow";
			this.Text = "Message Flow";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			xmlMessage.From = txtFrom.Text;
			xmlMessage.To = txtTo.Text;
			m_Shape.Data1 = xmlMessage.GetXML();
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
