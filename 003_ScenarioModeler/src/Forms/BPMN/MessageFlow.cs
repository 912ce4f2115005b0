/*
 * Edits the sender and receiver of a message stored as XML in a connector shape's Data1. The
 * constructor parses Data1 into an XMLMessage and shows its From and To in text boxes. Save writes
 * the edited text into that same object and serializes it back to Data1, while Cancel closes and
 * leaves Data1 untouched.
 */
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
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Microsoft.Office.Interop.Visio.Shape m_Shape;
		/// <summary>
		/// Created empty, so a shape whose Data1 is empty starts with a new XMLMessage's values.
		/// </summary>
		private XMLMessage xmlMessage = new XMLMessage();

		public MessageFlow(Microsoft.Office.Interop.Visio.Shape oShape)
		{
			InitializeComponent();
			m_Shape = oShape;
			// An empty Data1 marks a connector that has not been edited yet, so parsing is
			// skipped.
			if (oShape.Data1 != "")
				xmlMessage.Parse(oShape.Data1);
			txtFrom.Text = xmlMessage.From;
			txtTo.Text = xmlMessage.To;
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFrom = new System.Windows.Forms.TextBox();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "From";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "To";
			// 
			// txtFrom
			// 
			this.txtFrom.Location = new System.Drawing.Point(80, 12);
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.Size = new System.Drawing.Size(292, 22);
			this.txtFrom.TabIndex = 2;
			// 
			// txtTo
			// 
			this.txtTo.Location = new System.Drawing.Point(80, 42);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(292, 22);
			this.txtTo.TabIndex = 3;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(216, 80);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 30);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(297, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// MessageFlow
			// 
			this.ClientSize = new System.Drawing.Size(384, 122);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtFrom);
			this.Controls.Add(this.txtTo);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Name = "MessageFlow";
			this.Text = "Message Flow";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			xmlMessage.From = txtFrom.Text;
			xmlMessage.To = txtTo.Text;
			// Data1 is replaced with the XML of the whole message. From and To are stored as
			// typed, with no check that they name existing shapes.
			m_Shape.Data1 = xmlMessage.GetXML();
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
