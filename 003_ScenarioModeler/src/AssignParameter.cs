/*
 * Collects one parameter binding through a dialog. The caller fills the four public labels, lists
 * workflow attributes with ShowAttributes and sets sAttribute to preselect text, then shows the
 * form and reads sAttribute and isCancel afterwards. The Load handler copies sAttribute into the
 * combo box, so it must be set before the form is shown. The combo box also takes typed text, so
 * the result is not limited to the listed entries.
 */
using System;
using System.Windows.Forms;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Modeler
{
	/// <summary>
	/// Binds a function parameter: sAttribute is the text chosen or typed, "[Name]" for a workflow
	/// attribute. isCancel stays true unless OK is pressed.
	/// </summary>
	public class AssignParameter : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label lblFunction;
		public System.Windows.Forms.Label lblParameter;
		public System.Windows.Forms.Label lblType;
		public System.Windows.Forms.Label lblMandatory;
		private System.Windows.Forms.ComboBox cmbAttributes;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Read back after the dialog closes, and set beforehand to preselect text, because Load
		/// copies it into the combo box.
		/// </summary>
		public string sAttribute = string.Empty;
		public bool isCancel = true;

		public AssignParameter()
		{
			InitializeComponent();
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
			this.lblFunction = new System.Windows.Forms.Label();
			this.lblParameter = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblMandatory = new System.Windows.Forms.Label();
			this.cmbAttributes = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFunction
			// 
			this.lblFunction.Location = new System.Drawing.Point(12, 12);
			this.lblFunction.Name = "lblFunction";
			this.lblFunction.Size = new System.Drawing.Size(360, 20);
			this.lblFunction.TabIndex = 0;
			// 
			// lblParameter
			// 
			this.lblParameter.Location = new System.Drawing.Point(12, 38);
			this.lblParameter.Name = "lblParameter";
			this.lblParameter.Size = new System.Drawing.Size(180, 20);
			this.lblParameter.TabIndex = 1;
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(200, 38);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(100, 20);
			this.lblType.TabIndex = 2;
			// 
			// lblMandatory
			// 
			this.lblMandatory.Location = new System.Drawing.Point(310, 38);
			this.lblMandatory.Name = "lblMandatory";
			this.lblMandatory.Size = new System.Drawing.Size(60, 20);
			this.lblMandatory.TabIndex = 3;
			// 
			// cmbAttributes
			// 
			this.cmbAttributes.Location = new System.Drawing.Point(12, 66);
			this.cmbAttributes.Name = "cmbAttributes";
			this.cmbAttributes.Size = new System.Drawing.Size(360, 24);
			this.cmbAttributes.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(216, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 30);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(297, 100);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// AssignParameter
			// 
			this.ClientSize = new System.Drawing.Size(384, 142);
			this.Controls.Add(this.lblFunction);
			this.Controls.Add(this.lblParameter);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.lblMandatory);
			this.Controls.Add(this.cmbAttributes);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Name = "AssignParameter";
			this.Text = "Assign Parameter";
			this.Load += new System.EventHandler(this.AssignParameter_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Lists the attributes as "[Name]"; null lists nothing.
		/// </summary>
		public void ShowAttributes(XMLAttributes xmlAttributes)
		{
			// Clearing first keeps a second call from appending to the earlier entries.
			cmbAttributes.Items.Clear();
			if (xmlAttributes == null)
				return;
			// For example, attributes Amount and Owner give the entries "[Amount]" and "[Owner]".
			for (int i = 0; i < xmlAttributes.Count; i++)
				cmbAttributes.Items.Add("[" + ((XMLAttribute)xmlAttributes[i]).Name + "]");
		}

		private void AssignParameter_Load(object sender, System.EventArgs e)
		{
			// Runs once, before the form first appears, so sAttribute changes made after that are
			// not shown.
			cmbAttributes.Text = sAttribute;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Takes the combo box text as it stands, whether a listed entry, typed text or empty.
			sAttribute = cmbAttributes.Text;
			isCancel = false;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Leaves sAttribute and isCancel untouched, so the caller still sees its own value and
			// isCancel true.
			Close();
		}
	}
}
