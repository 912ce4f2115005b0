/*
 * A dialog that lets the user choose a workflow template, create a process instance from it, edit
 * the instance's attribute values and then start it. On load the template names are listed, each
 * cut at its first dot. Picking a template clears the shown ID and disables Start and the
 * attribute list. Create Process ID asks ProcessHelper for a new instance and stores it in
 * xmlWorkflow, which the attribute list, the edit dialog and Start all read. Start hands the
 * instance's ID and its edited attributes to StartWorkflowInstance and closes the dialog if that
 * succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Scenario.WAPI;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Modeler
{
	public class FormStartProcess : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblProcess;
		private System.Windows.Forms.ComboBox ddlProcessTemplate;
		private System.Windows.Forms.ListView listAttributes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtProcessID;
		private System.Windows.Forms.Button btnCreateProcess;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the instance made by btnCreateProcess_Click; Start and the attribute list are
		/// enabled only after it is set.
		/// </summary>
		private XMLWorkflow xmlWorkflow = null;

		public FormStartProcess()
		{
			//
			// Necesario para la compatibilidad del Diseñador de Windows Forms
			//
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblProcess = new System.Windows.Forms.Label();
			this.ddlProcessTemplate = new System.Windows.Forms.ComboBox();
			this.listAttributes = new System.Windows.Forms.ListView();
			this.label1 = new System.Windows.Forms.Label();
			this.txtProcessID = new System.Windows.Forms.TextBox();
			this.btnCreateProcess = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnOk);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 451);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(538, 41);
			this.panel2.TabIndex = 16;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(227, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 35);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(120, 7);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(67, 35);
			this.btnOk.TabIndex = 9;
			this.btnOk.Text = "Start";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblProcess
			// 
			this.lblProcess.Location = new System.Drawing.Point(7, 14);
			this.lblProcess.Name = "lblProcess";
			this.lblProcess.Size = new System.Drawing.Size(386, 14);
			this.lblProcess.TabIndex = 17;
			this.lblProcess.Text = "Process to Start";
			// 
			// ddlProcessTemplate
			// 
			this.ddlProcessTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlProcessTemplate.Location = new System.Drawing.Point(7, 28);
			this.ddlProcessTemplate.MaxDropDownItems = 20;
			this.ddlProcessTemplate.Name = "ddlProcessTemplate";
			this.ddlProcessTemplate.Size = new System.Drawing.Size(433, 21);
			this.ddlProcessTemplate.TabIndex = 18;
			this.ddlProcessTemplate.SelectedIndexChanged += new System.EventHandler(this.ddlProcessTemplate_SelectedIndexChanged);
			// 
			// listAttributes
			// 
			this.listAttributes.Enabled = false;
			this.listAttributes.FullRowSelect = true;
			this.listAttributes.Location = new System.Drawing.Point(13, 104);
			this.listAttributes.Name = "listAttributes";
			this.listAttributes.Size = new System.Drawing.Size(427, 270);
			this.listAttributes.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listAttributes.TabIndex = 19;
			this.listAttributes.UseCompatibleStateImageBehavior = false;
			this.listAttributes.View = System.Windows.Forms.View.Details;
			this.listAttributes.DoubleClick += new System.EventHandler(this.listAttributes_DoubleClick);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(133, 14);
			this.label1.TabIndex = 20;
			this.label1.Text = "Process ID";
			// 
			// txtProcessID
			// 
			this.txtProcessID.Enabled = false;
			this.txtProcessID.Location = new System.Drawing.Point(7, 76);
			this.txtProcessID.Name = "txtProcessID";
			this.txtProcessID.Size = new System.Drawing.Size(60, 20);
			this.txtProcessID.TabIndex = 21;
			// 
			// btnCreateProcess
			// 
			this.btnCreateProcess.Location = new System.Drawing.Point(73, 76);
			this.btnCreateProcess.Name = "btnCreateProcess";
			this.btnCreateProcess.Size = new System.Drawing.Size(194, 21);
			this.btnCreateProcess.TabIndex = 22;
			this.btnCreateProcess.Text = "Create Process ID";
			this.btnCreateProcess.Click += new System.EventHandler(this.btnCreateProcess_Click);
			// 
			// FormStartProcess
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(538, 492);
			this.Controls.Add(this.btnCreateProcess);
			this.Controls.Add(this.txtProcessID);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listAttributes);
			this.Controls.Add(this.ddlProcessTemplate);
			this.Controls.Add(this.lblProcess);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormStartProcess";
			this.Text = "Start Process";
			this.Load += new System.EventHandler(this.FormStartProcess_Load);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{

			// The ID text comes from xmlWorkflow.ProcessId and is parsed before the try, so a
			// parse failure is not caught by the handler below.
			long processId = int.Parse(txtProcessID.Text);

			try
			{
				ProcessHelper oProcessHelper = new ProcessHelper();
				oProcessHelper.StartWorkflowInstance(processId.ToString(),xmlWorkflow.XMLAttributes,true);
			}
			catch
			{
				// Any exception keeps the dialog open, so the user can edit values and try again
				// or cancel.
				MessageBox.Show("Impossible to start Process[" + processId + "]. Unknow Error. Probably ProcessTemplate is not well done!");
				return;
			}
			MessageBox.Show("Process Started correctly. ID[" + processId + "]");
			Close();

		}

		private void FormStartProcess_Load(object sender, System.EventArgs e)
		{
			BuildGridHeader();
			ProcessHelper oProcessHelper = new ProcessHelper();
			XMLWorkflows oProcessTemplates = oProcessHelper.GetWorkflowsTemplate();
			XMLWorkflow oProcessTemplate = null;
			int position = -1;
			for(int i=0;i<oProcessTemplates.Count;i++)
			{
				oProcessTemplate = (XMLWorkflow) oProcessTemplates[i];
				// For example "Order.xml" is listed as "Order", and a name with no dot is listed
				// whole; this shortened text is what CreateWorkflowInstance later receives.
				position = oProcessTemplate.Name.IndexOf(".");
				if(position >= 0)
					ddlProcessTemplate.Items.Add(oProcessTemplate.Name.Substring(0,position));
				else
					ddlProcessTemplate.Items.Add(oProcessTemplate.Name);
			}

		}

	
		private void BuildGridHeader()
		{
			//Limpiamos la grid.
			this.listAttributes.Clear();

			//Creamos el Header de la grid.
			listAttributes.Columns.Add("Name",100, HorizontalAlignment.Left);
			// The Value column is the list width minus 250, so 427 gives 177 pixels.
			listAttributes.Columns.Add("Value",listAttributes.Width - 250, HorizontalAlignment.Left);
			
		}

		/// <summary>
		/// A new template makes any created instance stale, so Start waits for another Create.
		/// </summary>
		private void ddlProcessTemplate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtProcessID.Text="";
			this.btnOk.Enabled     = false;
			this.listAttributes.Enabled = false;
		}

		private void btnCreateProcess_Click(object sender, System.EventArgs e)
		{

			if(ddlProcessTemplate.SelectedIndex < 0)
			{
				MessageBox.Show("A Process selection is mandatory");
				return;
			}

			listAttributes.Items.Clear();

			ProcessHelper oProcessHelper = new ProcessHelper();
			this.xmlWorkflow = oProcessHelper.CreateWorkflowInstance(ddlProcessTemplate.Text);

			txtProcessID.Text = xmlWorkflow.ProcessId;

			ListViewItem item;

			foreach(XMLAttribute oAttribute in xmlWorkflow.XMLAttributes)
			{
				string[] rowLeads = { oAttribute.Name,oAttribute.Value};
				item = new ListViewItem(rowLeads);
				listAttributes.Items.Add(item);
			}

			listAttributes.Enabled = true;
			btnOk.Enabled     = true;

		}

		private void listAttributes_DoubleClick(object sender, System.EventArgs e)
		{
			if(listAttributes.SelectedItems.Count == 0)
				return;
			// The list is sorted, so row positions do not match the attribute collection; the
			// attribute is found by the name in the first column.
			XMLAttribute oAttribute = xmlWorkflow.XMLAttributes.Get(listAttributes.SelectedItems[0].SubItems[0].Text);
			FormAttribute oFormAttribute = new FormAttribute(oAttribute);

			oFormAttribute.ShowDialog(this);
			// A null result means the edit was cancelled and nothing is changed.
			if(oFormAttribute.xmlAttribute == null)
				return;
			
			listAttributes.SelectedItems[0].SubItems[0].Text = oFormAttribute.xmlAttribute.Name;
			listAttributes.SelectedItems[0].SubItems[1].Text = oFormAttribute.xmlAttribute.Value;
			// Only the value is written back to the workflow attribute that Start sends; the new
			// name changes just the list row.
			oAttribute.Value = oFormAttribute.xmlAttribute.Value;
		}
	}
}
