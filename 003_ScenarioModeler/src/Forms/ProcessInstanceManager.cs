/*
 * Shows one workflow process instance and restarts it from a chosen activity. The constructor
 * picks a workflow by name from the given collection, and the LOAD buttons fetch an instance by
 * the typed Id. MakeGrids then fills the activity list, the process attribute list and the
 * "Restart From" choices. Double-clicking an attribute row edits it in place through a
 * FormAttribute dialog, and activity edits are recorded by activity name. "RESTART Process" writes
 * all process attributes and each recorded activity's attributes to the engine before completing
 * the chosen activity with the chosen result and user.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Scenario.Modeler.Forms
{
	/// <summary>
	/// Description résumée de ProcessInstance.
	/// </summary>
	public class ProcessInstanceManager : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TextBox txtProcessId;
		private System.Windows.Forms.Label Id;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbActivities;
		private System.Windows.Forms.ComboBox cmbValues;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbUsers;
		private System.Windows.Forms.ListView lstActivities;
		private System.Windows.Forms.Button btnLoad;
		private System.Windows.Forms.Button btnLoadInCanvas;
		private System.Windows.Forms.ListView lstAttributes;
		private System.Windows.Forms.ListView lstActivityAttribute;
			
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// The workflow whose data the form shows and edits, set by the constructor or by either
        /// LOAD button. After the form closes it is null if CLOSE was used, or the freshly loaded
        /// instance if "LOAD Process In Canvas" was used.
        /// </summary>
        public Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow xmlWorkflow = null;
        
        /// <summary>
        /// Activity names added on each confirmed double-click edit in lstActivityAttribute, so a
        /// name can appear more than once. btnSave_Click looks up each entry and sends that
        /// activity's current attributes.
        /// </summary>
        private ArrayList vAttributesActivityModified = new ArrayList();

        /// <summary>
        /// The activity whose attributes lstActivityAttribute shows, chosen under "Restart From" or
        /// double-clicked in the activity list. Edits of those rows go to this activity.
        /// </summary>
        private Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity xmlActivityShown = null;

		/// <summary>
		/// The loop does not stop at the first match, so if several workflows share sName the last
		/// one is shown. The user list is filled whether or not a workflow matched.
		/// </summary>
		public ProcessInstanceManager(string sName,ref Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflows workflows)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			if (workflows != null )
			{
					for (int i=0;i< workflows.Count;i++)
					{
						if (((Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow)workflows[i]).Name == sName)
						{
							xmlWorkflow = (Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow)workflows[i];
							txtName.Text = xmlWorkflow.Name;
							// Any exception while reading the Id attribute or building the grids
							// is swallowed, which can leave the Id box and the lists partly
							// filled.
							try
							{
								Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute x =  xmlWorkflow.XMLAttributes.Get("WorkflowProcess.Id");
								txtProcessId.Text = x.Value;
								MakeGrids(xmlWorkflow);
							}
							catch
							{
							}
						}
					}
			}
            
            // Users are listed by key, and that key is what btnSave_Click passes to the engine as
            // the acting user.
            Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLUsers users = Scenario.WorkflowEngine.Engine.UserHelper.GetUsers();
            foreach(Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData.XMLUser usr in users)
            {
                cmbUsers.Items.Add(usr.Key);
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnLoadInCanvas = new System.Windows.Forms.Button();
			this.btnLoad = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.txtProcessId = new System.Windows.Forms.TextBox();
			this.Id = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbActivities = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbValues = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbUsers = new System.Windows.Forms.ComboBox();
			this.lstActivities = new System.Windows.Forms.ListView();
			this.lstAttributes = new System.Windows.Forms.ListView();
			this.lstActivityAttribute = new System.Windows.Forms.ListView();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(592, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Enabled = false;
			this.txtName.Location = new System.Drawing.Point(16, 32);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(592, 22);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnCancel,
																				 this.btnSave});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 680);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1208, 56);
			this.panel2.TabIndex = 15;
			// 
			// btnLoadInCanvas
			// 
			this.btnLoadInCanvas.Font = new System.Drawing.Font("Garamond", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLoadInCanvas.Location = new System.Drawing.Point(352, 80);
			this.btnLoadInCanvas.Name = "btnLoadInCanvas";
			this.btnLoadInCanvas.Size = new System.Drawing.Size(256, 40);
			this.btnLoadInCanvas.TabIndex = 12;
			this.btnLoadInCanvas.Text = "LOAD Process In Canvas";
			this.btnLoadInCanvas.Click += new System.EventHandler(this.btnLoadInCanvas_Click);
			// 
			// btnLoad
			// 
			this.btnLoad.Font = new System.Drawing.Font("Garamond", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLoad.Location = new System.Drawing.Point(120, 80);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(192, 40);
			this.btnLoad.TabIndex = 11;
			this.btnLoad.Text = "LOAD Process";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Garamond", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(624, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 40);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "CLOSE";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Font = new System.Drawing.Font("Garamond", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSave.Location = new System.Drawing.Point(304, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(184, 40);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "RESTART Process";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// txtProcessId
			// 
			this.txtProcessId.Location = new System.Drawing.Point(16, 88);
			this.txtProcessId.Name = "txtProcessId";
			this.txtProcessId.Size = new System.Drawing.Size(88, 22);
			this.txtProcessId.TabIndex = 17;
			this.txtProcessId.Text = "";
			// 
			// Id
			// 
			this.Id.Location = new System.Drawing.Point(16, 72);
			this.Id.Name = "Id";
			this.Id.Size = new System.Drawing.Size(96, 24);
			this.Id.TabIndex = 16;
			this.Id.Text = "Id";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 136);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.TabIndex = 18;
			this.label2.Text = "Restart From";
			// 
			// cmbActivities
			// 
			this.cmbActivities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbActivities.Location = new System.Drawing.Point(16, 152);
			this.cmbActivities.Name = "cmbActivities";
			this.cmbActivities.Size = new System.Drawing.Size(584, 24);
			this.cmbActivities.Sorted = true;
			this.cmbActivities.TabIndex = 19;
			this.cmbActivities.SelectedIndexChanged += new System.EventHandler(this.cmbActivities_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 192);
			this.label3.Name = "label3";
			this.label3.TabIndex = 20;
			this.label3.Text = "Result";
			// 
			// cmbValues
			// 
			this.cmbValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbValues.Location = new System.Drawing.Point(16, 208);
			this.cmbValues.Name = "cmbValues";
			this.cmbValues.Size = new System.Drawing.Size(584, 24);
			this.cmbValues.Sorted = true;
			this.cmbValues.TabIndex = 21;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 248);
			this.label4.Name = "label4";
			this.label4.TabIndex = 22;
			this.label4.Text = "Users";
			// 
			// cmbUsers
			// 
			this.cmbUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUsers.Location = new System.Drawing.Point(16, 264);
			this.cmbUsers.Name = "cmbUsers";
			this.cmbUsers.Size = new System.Drawing.Size(584, 24);
			this.cmbUsers.Sorted = true;
			this.cmbUsers.TabIndex = 23;
			// 
			// lstActivities
			// 
			this.lstActivities.Location = new System.Drawing.Point(16, 296);
			this.lstActivities.Name = "lstActivities";
			this.lstActivities.Size = new System.Drawing.Size(584, 368);
			this.lstActivities.TabIndex = 24;
			this.lstActivities.View = System.Windows.Forms.View.Details;
			this.lstActivities.DoubleClick += new System.EventHandler(this.lstActivities_DoubleClick);
			// 
			// lstAttributes
			// 
			this.lstAttributes.FullRowSelect = true;
			this.lstAttributes.Location = new System.Drawing.Point(616, 32);
			this.lstAttributes.Name = "lstAttributes";
			this.lstAttributes.Size = new System.Drawing.Size(584, 376);
			this.lstAttributes.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstAttributes.TabIndex = 25;
			this.lstAttributes.View = System.Windows.Forms.View.Details;
			this.lstAttributes.DoubleClick += new System.EventHandler(this.lstAttributes_DoubleClick);
			// 
			// lstActivityAttribute
			// 
			this.lstActivityAttribute.FullRowSelect = true;
			this.lstActivityAttribute.Location = new System.Drawing.Point(616, 416);
			this.lstActivityAttribute.Name = "lstActivityAttribute";
			this.lstActivityAttribute.Size = new System.Drawing.Size(584, 256);
			this.lstActivityAttribute.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstActivityAttribute.TabIndex = 26;
			this.lstActivityAttribute.View = System.Windows.Forms.View.Details;
			this.lstActivityAttribute.DoubleClick += new System.EventHandler(this.lstActivityAttribute_DoubleClick);
			// 
			// ProcessInstanceManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(1208, 736);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lstActivityAttribute,
																		  this.lstAttributes,
																		  this.lstActivities,
																		  this.cmbUsers,
																		  this.label4,
																		  this.cmbValues,
																		  this.label3,
																		  this.cmbActivities,
																		  this.label2,
																		  this.txtProcessId,
																		  this.txtName,
																		  this.Id,
																		  this.panel2,
																		  this.label1,
																		  this.btnLoad,
																		  this.btnLoadInCanvas});
			this.Name = "ProcessInstanceManager";
			this.Text = "ProcessInstance";
			this.Load += new System.EventHandler(this.ProcessInstanceManager_Load);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clearing xmlWorkflow before closing tells whoever reads the field afterwards that no
		/// instance was chosen.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            xmlWorkflow = null;
            Close();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
            // All edits are written before PlayActivity runs: process data first, then each
            // recorded activity. Activity, result and user must all be selected, else nothing is
            // sent.
            if (cmbActivities.SelectedItem == null || cmbValues.SelectedItem == null || cmbUsers.SelectedItem == null)
            {
                MessageBox.Show("It's Mandatory to tell Restart From activity, result and user");
                return;
            }
            // Every process attribute is sent, not only edited ones, because edits in
            // lstAttributes go straight into xmlWorkflow.XMLAttributes.
            Scenario.WorkflowEngine.Engine.ProcessHelper.SetAttributes(txtProcessId.Text,xmlWorkflow.XMLAttributes);
            for (int i=0;i< vAttributesActivityModified.Count; i++)
            {
                string sActivityName = (string)vAttributesActivityModified[i];
                Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity xmlActivity = xmlWorkflow.XMLActivities.Get(sActivityName);
                // All activities in the list are sent under the user chosen for the restart.
                Scenario.WorkflowEngine.Engine.ActivityHelper.SetAttributes(txtProcessId.Text,xmlActivity.Name,xmlActivity.XMLAttributes,cmbUsers.SelectedItem.ToString());
            }
            // Runs last, so the engine already holds the edited data when the chosen activity is
            // completed with the chosen result value.
            Scenario.WorkflowEngine.Engine.ActivityHelper.PlayActivity(txtProcessId.Text,cmbActivities.SelectedItem.ToString(),cmbUsers.SelectedItem.ToString(),Scenario.WAPI.ActivityHelper.ActivityOperation.Complete,cmbValues.SelectedItem.ToString());
		}

		/// <summary>
		/// The result choices come from the enumeration values of the data type named by the
		/// activity's behaviour script, so each activity offers its own results. The attribute list
		/// is rebuilt for the same activity.
		/// </summary>
		private void cmbActivities_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity xmlActivity = xmlWorkflow.XMLActivities.Get(cmbActivities.SelectedItem.ToString());
            xmlActivityShown = xmlActivity;
            Scenario.WorkflowEngine.DataModel.WorkflowDataTypes.XMLEnumerationValues dtValue = Scenario.WorkflowEngine.Engine.DataTypesHelper.GetValues(xmlActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.DataType);
			cmbValues.Items.Clear();
			for (int i=0;i<dtValue.Count;i++)
			{
				Scenario.WorkflowEngine.DataModel.WorkflowDataTypes.XMLDataTypeValue value = (Scenario.WorkflowEngine.DataModel.WorkflowDataTypes.XMLDataTypeValue)dtValue[i];
				cmbValues.Items.Add(value.Key);
			}
            // Columns are created only on first use; later calls only clear rows. The Value column
            // takes the list width less the 100-pixel Name column, e.g. 584 - 100 = 484.
            if (lstActivityAttribute.Columns.Count == 0)
            {
                lstActivityAttribute.Columns.Add("Name",100,HorizontalAlignment.Left);
                lstActivityAttribute.Columns.Add("Value",lstActivityAttribute.Width - 100 ,HorizontalAlignment.Left);
            }
            else
            {
                lstActivityAttribute.Items.Clear();
            }
            foreach (Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute attribute in xmlActivity.XMLAttributes)
            {
                ListViewItem item = new ListViewItem();
                item.Text = attribute.Name;
                item.SubItems.Add(attribute.Value);
                lstActivityAttribute.Items.Add(item);
            }
		}

		// Manage Process Instancce		
		private void MakeGrids(Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow xmlWorkflow)
		{
            // Same first-use column setup: a right-aligned 100-pixel Name column and a Status
            // column filling the rest of the list width.
            if (lstActivities.Columns.Count == 0)
            {
                ColumnHeader columnHeader = new ColumnHeader();
                columnHeader.Text = "Name";
                columnHeader.TextAlign = HorizontalAlignment.Right;
                columnHeader.Width = 100 ;
                lstActivities.Columns.Add(columnHeader);
                ColumnHeader columnHeader1 = new ColumnHeader();
                columnHeader1.Text = "Status";
                columnHeader1.TextAlign = HorizontalAlignment.Left;
                columnHeader1.Width = lstActivities.Width - 100;
                lstActivities.Columns.Add(columnHeader1);
            }
            else
            {
                lstActivities.Items.Clear();
            }
            // Cleared unconditionally, so any earlier "Restart From" choice is dropped when a new
            // instance is shown.
            cmbActivities.Items.Clear();
            if (lstAttributes.Columns.Count == 0)
            {
                lstAttributes.Columns.Add("Name",100,HorizontalAlignment.Left);
                lstAttributes.Columns.Add("Value",lstAttributes.Width - 100,HorizontalAlignment.Left);
            }
            else
            {
                lstAttributes.Items.Clear();
            }
			// The combo box is sorted by name, while the list keeps the collection's order.
			foreach (Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity xmlActivity in xmlWorkflow.XMLActivities)
			{
                cmbActivities.Items.Add(xmlActivity.Name);
                ListViewItem item = new ListViewItem();
                item.Text = xmlActivity.Name;
                // The status text comes from the activity's log.
                item.SubItems.Add(xmlActivity.XMLLog.Status);
                lstActivities.Items.Add(item);
			}

            foreach (Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute attribute in xmlWorkflow.XMLAttributes)
            {
                ListViewItem item = new ListViewItem();
                item.Text = attribute.Name;
                item.SubItems.Add(attribute.Value);
                lstAttributes.Items.Add(item);
            }
		}

        /// <summary>
        /// The numeric Id is passed back to the engine as text.
        /// </summary>
        private Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow LoadProcess(long lProcessId)
		{
            Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLWorkflow xmlWorkflow = Scenario.WorkflowEngine.Engine.ProcessHelper.GetWorkflowInstance(lProcessId.ToString());
			return xmlWorkflow;
		}


		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			// Empty, non-numeric or out-of-range text is rejected here.
			int iProcessId;
			if (!int.TryParse(txtProcessId.Text, out iProcessId))
			{
				MessageBox.Show("It's Mandatory to tell WorkflowProcess Id");
			}
			else
			{
                // The loaded instance replaces xmlWorkflow before the grids are rebuilt from it.
                xmlWorkflow = LoadProcess(iProcessId);
                MakeGrids(xmlWorkflow);
			}
				
		}

		private void btnLoadInCanvas_Click(object sender, System.EventArgs e)
		{
			int iProcessId;
			if (!int.TryParse(txtProcessId.Text, out iProcessId))
			{
				MessageBox.Show("It's Mandatory to tell WorkflowProcess Id");
			}
			else
			{
                // Loads without filling the grids and closes, leaving xmlWorkflow set for the
                // form's owner.
                xmlWorkflow = LoadProcess(iProcessId);
				Close();
			}
		}

		/// <summary>
		/// Wired to Load but empty; all setup happens in the constructor.
		/// </summary>
		private void ProcessInstanceManager_Load(object sender, System.EventArgs e)
		{
		
		}

        private void lstAttributes_DoubleClick(object sender, System.EventArgs e)
        {
            if (lstAttributes.SelectedItems.Count == 0)
            {
                // Cancel
            }
            else
            {
                // The row's first column holds the attribute name, which is the lookup key into
                // the workflow's attributes.
                Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttribute = xmlWorkflow.XMLAttributes.Get(lstAttributes.SelectedItems[0].SubItems[0].Text);
                FormAttribute formAttribute = new FormAttribute(xmlAttribute);
                formAttribute.ShowDialog(this);
                // A non-null result is copied both into the row and into the workflow's own
                // attribute object, so btnSave_Click sends it without any extra tracking.
                if (formAttribute.xmlAttribute != null)
                {
                    lstAttributes.SelectedItems[0].SubItems[0].Text = formAttribute.xmlAttribute.Name;
                    lstAttributes.SelectedItems[0].SubItems[1].Text = formAttribute.xmlAttribute.Value;
                    xmlAttribute.Name = formAttribute.xmlAttribute.Name;
                    xmlAttribute.Value = formAttribute.xmlAttribute.Value;
                }
            }
        }

        private void lstActivityAttribute_DoubleClick(object sender, System.EventArgs e)
        {
            // Edits apply to the activity whose rows are shown, whatever is chosen under
            // "Restart From". With no rows shown there is no selected row, so nothing happens.
            Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity xmlActivity = xmlActivityShown;
            if (lstActivityAttribute.SelectedItems.Count == 0)
            {
                // Cancel
            }
            else
            {
                Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute xmlAttribute = xmlActivity.XMLAttributes.Get(lstActivityAttribute.SelectedItems[0].SubItems[0].Text);
                FormAttribute formAttribute = new FormAttribute(xmlAttribute);
                formAttribute.ShowDialog(this);

                if (formAttribute.xmlAttribute != null)
                {
                    lstActivityAttribute.SelectedItems[0].SubItems[0].Text = formAttribute.xmlAttribute.Name;
                    lstActivityAttribute.SelectedItems[0].SubItems[1].Text = formAttribute.xmlAttribute.Value;
                    xmlAttribute.Name = formAttribute.xmlAttribute.Name;
                    xmlAttribute.Value = formAttribute.xmlAttribute.Value;
                }
                // Recorded even when the dialog returns no result, so an activity whose attribute
                // was only opened is still sent on restart.
                vAttributesActivityModified.Add(xmlActivity.Name);
            }
        }

        private void lstActivities_DoubleClick(object sender, System.EventArgs e)
        {
            // Shows the double-clicked activity's attributes without changing the "Restart From"
            // choice or the result list.
            Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity xmlActivity = xmlWorkflow.XMLActivities.Get(lstActivities.SelectedItems[0].SubItems[0].Text);
            xmlActivityShown = xmlActivity;
            if (lstActivityAttribute.Columns.Count == 0)
            {
                lstActivityAttribute.Columns.Add("Name",100,HorizontalAlignment.Left);
                lstActivityAttribute.Columns.Add("Value",lstActivityAttribute.Width - 100 ,HorizontalAlignment.Left);
            }
            else
            {
                lstActivityAttribute.Items.Clear();
            }
            foreach (Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttribute attribute in xmlActivity.XMLAttributes)
            {
                ListViewItem item = new ListViewItem();
                item.Text = attribute.Name;
                item.SubItems.Add(attribute.Value);
                lstActivityAttribute.Items.Add(item);
            }
        }
	}
}
