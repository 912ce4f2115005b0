using System;
using System.Windows.Forms;
using System.Xml;

namespace Scenario.Modeler
{
	/// <summary>
	/// Shows XML text for editing. OK is true only after Save with well-formed XML; otherwise the
	/// parser's message is shown and the dialog stays open.
	/// </summary>
	public class FormXML : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtXML;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private bool bOK = false;

		public FormXML()
		{
			InitializeComponent();
		}

		public string XML
		{
			get { return txtXML.Text; }
			set { txtXML.Text = value; }
		}

		public bool OK
		{
			get { return bOK; }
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
			this.txtXML = new System.Windows.Forms.TextBox();
			this.lblError = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtXML
			// 
			this.txtXML.Location = new System.Drawing.Point(12, 12);
			this.txtXML.Multiline = true;
			this.txtXML.Name = "txtXML";
			this.txtXML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtXML.Size = new System.Drawing.Size(600, 400);
			this.txtXML.TabIndex = 0;
			// 
			// lblError
			// 
			this.lblError.Location = new System.Drawing.Point(12, 420);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(430, 40);
			this.lblError.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(456, 420);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 30);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(537, 420);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FormXML
			// 
			this.ClientSize = new System.Drawing.Size(624, 466);
			this.Controls.Add(this.txtXML);
			this.Controls.Add(this.lblError);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Name = "FormXML";
			this.Text = "XML";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				new XmlDocument().LoadXml(txtXML.Text);
			}
			catch (XmlException ex)
			{
				lblError.Text = ex.Message;
				return;
			}
			bOK = true;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
