/*
 * Edits the text of a script action in a dialog. "[NONE]" is a marker: passed in, it ticks the
 * checkbox, and ticking the checkbox writes it into the text. Save builds a new XMLScript holding
 * the current text and closes, while Cancel closes with xmlScript still null, which is how a
 * reader tells the two apart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Scenario.Modeler
{
	/// <summary>
	/// Description résumée de formScriptAction.
	/// </summary>
	public class FormScriptAction : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtAction;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkNone;

		


		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Null until Save is clicked; it stays null after Cancel.
        /// </summary>
        public Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLScript xmlScript = null;

		public FormScriptAction()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		public FormScriptAction(string sAction):
            this()
		{
			// Setting Checked to true runs chkNone_CheckedChanged, which writes the marker into
			// the text box. Unchecked is already the default, so the other branch fires no event.
			if (sAction=="[NONE]")
			{
				chkNone.Checked = true;
			}
			else
			{
				chkNone.Checked = false;
				txtAction.Text = sAction;
			}
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtAction = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkNone = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkNone);
            this.groupBox1.Controls.Add(this.txtAction);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(784, 472);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Action";
            // 
            // txtAction
            // 
            this.txtAction.Location = new System.Drawing.Point(8, 56);
            this.txtAction.Multiline = true;
            this.txtAction.Name = "txtAction";
            this.txtAction.Size = new System.Drawing.Size(768, 400);
            this.txtAction.TabIndex = 2;
            this.txtAction.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 475);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 64);
            this.panel1.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(192, 16);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(144, 32);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(392, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(168, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkNone
            // 
            this.chkNone.Location = new System.Drawing.Point(16, 24);
            this.chkNone.Name = "chkNone";
            this.chkNone.Size = new System.Drawing.Size(376, 24);
            this.chkNone.TabIndex = 3;
            this.chkNone.Text = "Set to NONE";
            this.chkNone.CheckedChanged += new System.EventHandler(this.chkNone_CheckedChanged);
            // 
            // FormScriptAction
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(800, 539);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormScriptAction";
            this.Text = "Action";
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			this.xmlScript = new  Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLScript();
            this.xmlScript.Value = txtAction.Text;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void chkNone_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkNone.Checked)
			{
				txtAction.Enabled = false;
				// The marker is written into the text, so Save stores "[NONE]" as Value.
				// The text it replaces is kept, and unchecking puts it back.
				txtAction.Tag = txtAction.Text;
				txtAction.Text = "[NONE]";
			}
			else
			{
				txtAction.Enabled = true;
				// Tag holds the text saved when the box was ticked. When the form opened with
				// "[NONE]", that is the box's initial empty text.
				txtAction.Text = (string)txtAction.Tag;
			}
		}
	}
}
