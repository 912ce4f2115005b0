/*
 * A window for picking a workflow process: it either lists every process in a detail grid or loads
 * a single one by id. The constructor builds the controls and then the grid's four columns. The
 * Load button either refreshes the grid through the XMLWorkflows setter or loads one process by id
 * and closes the form. Double-clicking a row loads that row's process and closes the form. Both
 * paths leave the chosen workflow in the public XMLWorkflow field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Modeler.Forms
{
	public class ProcessesList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Backing field of the XMLWorkflows property; assigning it directly bypasses the setter,
		/// so the grid is not refreshed.
		/// </summary>
		public XMLWorkflows xmlWorkflows;	

		private System.Windows.Forms.ListView lwProcesses;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton OptProcessList;
		private System.Windows.Forms.RadioButton optOneProcess;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.TextBox txtProcessName;
		private System.Windows.Forms.TextBox txtID;
		
		public XMLWorkflow XMLWorkflow;
				
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ProcessesList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent, because lwProcesses only exists once the
			// designer code has created it.
			MakeGrid();
		}
		
		private void MakeGrid()
		{
			// Column order must match the order in which the XMLWorkflows setter adds subitems;
			// the first column holds the process id, which the double-click handler reads back.
			ColumnHeader ch0 = new ColumnHeader();
			ch0.Text = "ProcessId";
			ch0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			ch0.Width = 100;
			lwProcesses.Columns.Add(ch0);

			ch0 = new ColumnHeader();
			ch0.Text = "Name";
			ch0.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			ch0.Width = 100;
			lwProcesses.Columns.Add(ch0);

			ch0 = new ColumnHeader();
			ch0.Text = "Description";
			ch0.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			ch0.Width = 100;
			lwProcesses.Columns.Add(ch0);

			ch0 = new ColumnHeader();
			ch0.Text = "Status";
			ch0.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			ch0.Width = 100;
			lwProcesses.Columns.Add(ch0);

		}

		public XMLWorkflows XMLWorkflows
		{
			get{return xmlWorkflows;}
			set{
				xmlWorkflows = value;
				// Existing rows are cleared first so that loading the list again does not
				// duplicate entries.
				lwProcesses.Items.Clear();
				XMLWorkflow xmlWorkflow = null;
				for (int Index = 0; Index < xmlWorkflows.Count; Index++)
				{ 
					xmlWorkflow = (XMLWorkflow)xmlWorkflows[Index];

					ListViewItem item = new ListViewItem();
					item.Text = xmlWorkflow.ProcessId.ToString();
					item.SubItems.Add(xmlWorkflow.Name);
					item.SubItems.Add(xmlWorkflow.Description);
					item.SubItems.Add(xmlWorkflow.Status);

					lwProcesses.Items.Add(item);
				}
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.lwProcesses = new System.Windows.Forms.ListView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtID = new System.Windows.Forms.TextBox();
			this.btnLoad = new System.Windows.Forms.Button();
			this.txtProcessName = new System.Windows.Forms.TextBox();
			this.optOneProcess = new System.Windows.Forms.RadioButton();
			this.OptProcessList = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lwProcesses
			// 
			this.lwProcesses.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lwProcesses.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lwProcesses.Location = new System.Drawing.Point(0, 192);
			this.lwProcesses.Name = "lwProcesses";
			this.lwProcesses.Size = new System.Drawing.Size(856, 592);
			this.lwProcesses.TabIndex = 0;
			this.lwProcesses.View = System.Windows.Forms.View.Details;
			this.lwProcesses.DoubleClick += new System.EventHandler(this.lwProcesses_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(856, 168);
			this.panel1.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtID);
			this.groupBox1.Controls.Add(this.btnLoad);
			this.groupBox1.Controls.Add(this.txtProcessName);
			this.groupBox1.Controls.Add(this.optOneProcess);
			this.groupBox1.Controls.Add(this.OptProcessList);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(832, 136);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Load";
			// 
			// txtID
			// 
			this.txtID.Enabled = false;
			this.txtID.Location = new System.Drawing.Point(232, 96);
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(48, 22);
			this.txtID.TabIndex = 4;
			this.txtID.Text = "<Id>";
			// 
			// btnLoad
			// 
			this.btnLoad.Location = new System.Drawing.Point(744, 88);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(72, 40);
			this.btnLoad.TabIndex = 3;
			this.btnLoad.Text = "Load";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// txtProcessName
			// 
			this.txtProcessName.Enabled = false;
			this.txtProcessName.Location = new System.Drawing.Point(16, 96);
			this.txtProcessName.Name = "txtProcessName";
			this.txtProcessName.Size = new System.Drawing.Size(208, 22);
			this.txtProcessName.TabIndex = 2;
			this.txtProcessName.Text = "<ProcessName>";
			// 
			// optOneProcess
			// 
			this.optOneProcess.Location = new System.Drawing.Point(16, 72);
			this.optOneProcess.Name = "optOneProcess";
			this.optOneProcess.TabIndex = 1;
			this.optOneProcess.Text = "Process";
			this.optOneProcess.CheckedChanged += new System.EventHandler(this.optOneProcess_CheckedChanged);
			// 
			// OptProcessList
			// 
			this.OptProcessList.Checked = true;
			this.OptProcessList.Location = new System.Drawing.Point(16, 32);
			this.OptProcessList.Name = "OptProcessList";
			this.OptProcessList.Size = new System.Drawing.Size(120, 16);
			this.OptProcessList.TabIndex = 0;
			this.OptProcessList.TabStop = true;
			this.OptProcessList.Text = "All Processes";
			// 
			// ProcessesList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(856, 784);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lwProcesses);
			this.Name = "ProcessesList";
			this.Text = "ProcessesList";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both text boxes start disabled because "All Processes" is checked by default; they
		/// become editable only in single-process mode.
		/// </summary>
		private void optOneProcess_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( optOneProcess.Checked )
			{
				txtID.Enabled			= true;
				txtProcessName.Enabled	= true;
			}
			else
			{
				txtID.Enabled			= false;
				txtProcessName.Enabled	= false;
			}

		}

		private void LoadProcess(long lProcessId)
		{
			// The id is passed to the helper as a string, and the returned workflow is kept for
			// the caller.
			XMLWorkflow = Scenario.WorkflowEngine.Engine.ProcessHelper.GetWorkflowInstance(lProcessId.ToString());
		}

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			if ( optOneProcess.Checked )
			{
				// A filled id takes precedence over the name; one that is not a number is refused.
				if ( txtID.Text != string.Empty ) 
				{
					int iProcessId;
					// The placeholder text "<Id>" is non-empty but fails to parse, so leaving it
					// unchanged shows the message and keeps the form open.
					if ( !int.TryParse(txtID.Text, out iProcessId) )
					{
						MessageBox.Show( "It's mandatory select process Id or name" );
						return;
					}
					LoadProcess(iProcessId);
					this.Close();
				}
				else
				{	
					if (txtProcessName.Text != string.Empty )
					{
						MessageBox.Show("TODO");
					}
					else
					{
						MessageBox.Show( "It's mandatory select process Id or name" );
					}
				}
			}
			else 
			{
				// In list mode the form stays open so the user can double-click a row.
				XMLWorkflows xmlWorkflows = Scenario.WorkflowEngine.Engine.ProcessHelper.GetWorkflowInstances();
				this.XMLWorkflows = xmlWorkflows;
			}
		}

		private void lwProcesses_DoubleClick(object sender, System.EventArgs e)
		{
			// Uses the first selected row and parses its first column as the process id.
			LoadProcess(int.Parse(lwProcesses.SelectedItems[0].SubItems[0].Text));
			this.Close();	
		}
	}
}
