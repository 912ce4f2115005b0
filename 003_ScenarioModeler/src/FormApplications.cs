/*
 * Lets the user pick an application, choose one of its functions and attach a value or binding to
 * each of that function's parameters, then returns the result as a new XMLApplicationFunction. The
 * constructor loads every application from ApplicationHelper into the combo box. Choosing an
 * application fills the function list, and activating a function fills the input and output
 * parameter lists. Activating a parameter row opens AssignParameter, seeded with vAttributes, to
 * rewrite that row's fourth column. Save reads the lists back into the public
 * xmlApplicationFunction field and closes the form, and Cancel closes it without setting that
 * field. The overload that takes a function preloads an earlier call for editing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Scenario.WorkflowEngine.DataModel;
using Scenario.WorkflowEngine.DataModel.Common;
using Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Modeler
{
	/// <summary>
	/// Summary description for FormApplications.
	/// </summary>
	public class FormApplications : System.Windows.Forms.Form
	{
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbApplications;
        private System.Windows.Forms.ListView listFunctions;
        private System.Windows.Forms.ListView listParametersIn;
        private System.Windows.Forms.ListView listParametersOut;

        /// <summary>
        /// Every application is loaded once in the constructor, and FillFunctionsList looks names
        /// up here, so the combo box items and this collection must stay in step.
        /// </summary>
        private Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplications vApplications = null;
        /// <summary>
        /// The application last found by FillFunctionsList; a failed lookup leaves the earlier one
        /// in place. listFunctions_ItemActivate reads its functions by name.
        /// </summary>
        private Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplication applicationSelected = null;
        /// <summary>
        /// The function whose parameters the lists show: the one activated last, or the stored call
        /// when its function is listed. Refilling the function list clears it.
        /// </summary>
        private XMLApplicationFunction functionActivated = null;

        /// <summary>
        /// Attributes offered in AssignParameter; it stays null unless the XMLAttributes setter is
        /// called before a parameter row is activated.
        /// </summary>
        private Scenario.WorkflowEngine.DataModel.WorkflowRelevantData.XMLAttributes vAttributes = null;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// The call built by Save, for the caller to read once the form has closed; only
        /// btnSave_Click sets it.
        /// </summary>
        public Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction xmlApplicationFunction = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;
   
	
		public FormApplications()
		{
            //
            // Required for Windows Form Designer support
            //
			InitializeComponent();

            Scenario.WAPI.ApplicationHelper ds = new Scenario.WAPI.ApplicationHelper();
            // Combo items are names only and the combo is sorted, so its order need not match this
            // collection; lookups go back through vApplications.Get by name.
            vApplications = ds.GetApplications();
            
            for (int i = 0; i < vApplications.Count; i++)
			{
                XMLApplication xmlApplication = (XMLApplication)vApplications[i];
				this.cmbApplications.Items.Add(xmlApplication.Name);
			}
		}

        /// <summary>
        /// Reopens a stored call by chaining to the default constructor, so the applications are
        /// loaded first, then selecting the stored application and function.
        /// </summary>
        public FormApplications(XMLApplicationFunction xmlFunction):this()
        {
            cmbApplications.Text = xmlFunction.Application;
            FillFunctionsList(xmlFunction.Application);
            for (int i=0; i<listFunctions.Items.Count;i++)
            {
                // Matched by name; if no listed function has it, functionActivated stays null, so
                // the parameter lists are filled but can be neither edited nor saved.
                if(listFunctions.Items[i].SubItems[0].Text == xmlFunction.Name)
                {
                    listFunctions.Items[i].Selected = true;
                    // The stored call, not the application's definition, also fills the parameter
                    // lists below, so earlier values and binds reappear.
                    functionActivated = xmlFunction;
                }
            }
            // parametri in :
            FillListWithParameters(listParametersIn, xmlFunction.XMLFormalParameters, false);
            // parametri out
            FillListWithParameters(listParametersOut, xmlFunction.XMLApplicationFunctionResult.XMLFormalParameters, true);
        }

        /// <summary>
        /// Write-only; the attribute set is handed to AssignParameter each time a parameter row is
        /// activated.
        /// </summary>
        public XMLAttributes XMLAttributes
		{
			set	{ vAttributes = value; }
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base call runs
            // either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
   
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.listFunctions = new System.Windows.Forms.ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbApplications = new System.Windows.Forms.ComboBox();
            this.listParametersIn = new System.Windows.Forms.ListView();
            this.listParametersOut = new System.Windows.Forms.ListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listFunctions
            // 
            this.listFunctions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listFunctions.Location = new System.Drawing.Point(10, 185);
            this.listFunctions.MultiSelect = false;
            this.listFunctions.Name = "listFunctions";
            this.listFunctions.Size = new System.Drawing.Size(355, 369);
            this.listFunctions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listFunctions.TabIndex = 2;
            this.listFunctions.View = System.Windows.Forms.View.Details;
            this.listFunctions.ItemActivate += new System.EventHandler(this.listFunctions_ItemActivate);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbApplications);
            this.groupBox1.Location = new System.Drawing.Point(10, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(558, 157);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Applications";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(10, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(537, 83);
            this.label1.TabIndex = 2;
            this.label1.Text = "A brief description. Add in Application DataModel";
            // 
            // cmbApplications
            // 
            this.cmbApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApplications.Location = new System.Drawing.Point(10, 28);
            this.cmbApplications.Name = "cmbApplications";
            this.cmbApplications.Size = new System.Drawing.Size(537, 24);
            this.cmbApplications.Sorted = true;
            this.cmbApplications.TabIndex = 1;
            this.cmbApplications.SelectedIndexChanged += new System.EventHandler(this.cmbApplications_SelectedIndexChanged);
            // 
            // listParametersIn
            // 
            this.listParametersIn.Location = new System.Drawing.Point(376, 185);
            this.listParametersIn.Name = "listParametersIn";
            this.listParametersIn.Size = new System.Drawing.Size(776, 203);
            this.listParametersIn.TabIndex = 6;
            this.listParametersIn.View = System.Windows.Forms.View.Details;
            this.listParametersIn.ItemActivate += new System.EventHandler(this.listParametersIn_ItemActivate);
            // 
            // listParametersOut
            // 
            this.listParametersOut.Location = new System.Drawing.Point(374, 397);
            this.listParametersOut.Name = "listParametersOut";
            this.listParametersOut.Size = new System.Drawing.Size(778, 157);
            this.listParametersOut.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listParametersOut.TabIndex = 7;
            this.listParametersOut.View = System.Windows.Forms.View.Details;
            this.listParametersOut.ItemActivate += new System.EventHandler(this.listParametersOut_ItemActivate);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 563);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1160, 56);
            this.panel2.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(432, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 40);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(344, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 40);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(624, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(352, 128);
            this.label2.TabIndex = 16;
            this.label2.Text = "Non è possibile ordinare la lista dei parametri in quanto sarebbero passati con l\'" +
                "ordine sbagliato alle application di tipo EXE";
            // 
            // FormApplications
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(1160, 619);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.listParametersOut);
            this.Controls.Add(this.listParametersIn);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.listFunctions);
            this.Name = "FormApplications";
            this.Text = "Application";
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void cmbApplications_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedItem is one of the application name strings added in the constructor.
            FillFunctionsList((string)cmbApplications.SelectedItem);
        }

        #region FillFunctionsList
        private void FillFunctionsList(string sApplicationName)
        {
            // Clear drops columns as well as items, so the single column is rebuilt below;
            // functionActivated is reset because the old function no longer belongs to the list.
            listFunctions.Clear();
            functionActivated = null;
            System.Windows.Forms.ColumnHeader columnFunctions = new ColumnHeader();
            columnFunctions.Text = "Funzioni";
            columnFunctions.Width = listFunctions.Width;
            listFunctions.Columns.Add(columnFunctions);

            XMLApplication xmlApplication=null;
            try
            {
                // Only ApplicationNotFound is caught: the user is told, the function list stays
                // empty and applicationSelected keeps its earlier value.
                xmlApplication = vApplications.Get(sApplicationName);
                applicationSelected = xmlApplication;
            }
            catch(Scenario.WorkflowEngine.DataModel.Exception.ApplicationNotFound)
            {
                MessageBox.Show("Impossible to retrieve Application fatures.");
                return;
            }


            // Items hold only the function name, and listFunctions sorts them ascending, so their
            // positions need not follow the collection order.
            for(int i=0; i<xmlApplication.XMLApplicationFunctions.Count; i++)
            {
                XMLApplicationFunction xmlApplicationFunction = (XMLApplicationFunction)xmlApplication.XMLApplicationFunctions[i];

                System.Windows.Forms.ListViewItem itemFunction = new ListViewItem(new string[] {xmlApplicationFunction.Name});
                listFunctions.Items.Add(itemFunction);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds a parameter list with four columns; bBind chooses what the fourth one shows,
        /// the bracketed Bind for outputs or the Value for inputs. Both parameter handlers and Save
        /// read that fourth column.
        /// </summary>
        private void FillListWithParameters(System.Windows.Forms.ListView list,
                                            XMLFormalParameters vParameters, bool bBind)
        {
            // Name and Bind split what is left after the fixed 100 and 50 columns: for the
            // 776-wide input list each gets (776 - 150) / 2 = 313, and 313 + 100 + 50 + 313 = 776.
            list.Clear();
            // Aggiungo la colonna nomi funzioni
            list.Columns.Add("Name", (list.Width - 150) / 2, HorizontalAlignment.Left);
            // Aggiungo la colonna tipo funzioni
            list.Columns.Add("Type", 100, HorizontalAlignment.Left);
            // Aggiungo la colonna mandatory
            list.Columns.Add("Mandatory", 50, HorizontalAlignment.Left);
            // Aggiungo la colonna attributi funzioni
            
            list.Columns.Add("Bind", (list.Width - 150) / 2, HorizontalAlignment.Left);

            for (int i = 0; i < vParameters.Count; i++)
            {
                XMLFormalParameter xmlParameter = (XMLFormalParameter)vParameters[i];
                System.Windows.Forms.ListViewItem itemXMLParameter = null;

                // A Bind of Total shows as [Total]; Save strips the brackets again when it reads
                // the row.
                if (bBind)
                    itemXMLParameter = new ListViewItem(new string[] { xmlParameter.Name, xmlParameter.Type, 
                        xmlParameter.Mandatory ? "YES":"NO", "[" + xmlParameter.Bind + "]" });
                else
                    itemXMLParameter = new ListViewItem(new string[] { xmlParameter.Name, xmlParameter.Type, 
                        xmlParameter.Mandatory ? "YES":"NO", xmlParameter.Value });
                list.Items.Add(itemXMLParameter);
            }
        }

        private void listFunctions_ItemActivate(object sender, System.EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected; an activation with none
            // selected is ignored.
            if(listFunctions.SelectedItems.Count == 0)
            {
                return;
            }
            string sFunction = listFunctions.SelectedItems[0].SubItems[0].Text;

            // Looks the name up in the selected application's functions, then shows its declared
            // parameters, replacing any values set for the previous function.
            XMLApplicationFunction xmlAppFunction = applicationSelected.XMLApplicationFunctions.Get(sFunction);
            functionActivated = xmlAppFunction;

            FillListWithParameters(listParametersIn, xmlAppFunction.XMLFormalParameters, false);
            FillListWithParameters(listParametersOut, xmlAppFunction.XMLApplicationFunctionResult.XMLFormalParameters, true);
        }

        /// <summary>
        /// Does nothing while no function's parameters are listed. The fourth column is
        /// overwritten only when AssignParameter was not cancelled.
        /// </summary>
        private void listParametersIn_ItemActivate(object sender, System.EventArgs e)
        {
            if(functionActivated == null)
            {
                return;
            }
            // carico tutti dati nella Assign window
            AssignParameter frmAssignParameter = new AssignParameter();

            frmAssignParameter.lblFunction.Text = (string)cmbApplications.SelectedItem + "." +
                functionActivated.Name;
            // Reads the first selected row; sAttribute carries the current fourth column in, so
            // the dialog starts from it.
            frmAssignParameter.lblParameter.Text = listParametersIn.SelectedItems[0].SubItems[0].Text;
            frmAssignParameter.lblType.Text = listParametersIn.SelectedItems[0].SubItems[1].Text;
            frmAssignParameter.lblMandatory.Text = listParametersIn.SelectedItems[0].SubItems[2].Text;
            frmAssignParameter.sAttribute = listParametersIn.SelectedItems[0].SubItems[3].Text;

            frmAssignParameter.ShowAttributes(this.vAttributes);
            // Modal, so the code below runs only after AssignParameter closes; a form shown this
            // way is not disposed on close, which is why Dispose is called.
            frmAssignParameter.ShowDialog(this);

            if (!frmAssignParameter.isCancel)
                this.listParametersIn.SelectedItems[0].SubItems[3].Text = frmAssignParameter.sAttribute;
            frmAssignParameter.Dispose();
        }

        /// <summary>
        /// Same flow as the input handler, for output rows: the fourth column holds the bracketed
        /// bind text and is replaced by the sAttribute the dialog returns unless it was cancelled.
        /// </summary>
        private void listParametersOut_ItemActivate(object sender, System.EventArgs e)
        {
            if(functionActivated == null)
            {
                return;
            }
            AssignParameter frmAssignParameter = new AssignParameter();

            frmAssignParameter.lblFunction.Text = (string)cmbApplications.SelectedItem + "." +
                functionActivated.Name;
            frmAssignParameter.lblParameter.Text = listParametersOut.SelectedItems[0].SubItems[0].Text;
            frmAssignParameter.lblType.Text = listParametersOut.SelectedItems[0].SubItems[1].Text;
            frmAssignParameter.lblMandatory.Text = listParametersOut.SelectedItems[0].SubItems[2].Text;
            frmAssignParameter.sAttribute = listParametersOut.SelectedItems[0].SubItems[3].Text;

            frmAssignParameter.ShowAttributes(this.vAttributes);

            // ora setto tutti i dati giusti per i parametri nella window di assegnazione variabili
            // stampo il nome della funzione

            frmAssignParameter.lblFunction.Text = (string)cmbApplications.SelectedItem + "." +
                functionActivated.Name;
            frmAssignParameter.lblParameter.Text = listParametersOut.SelectedItems[0].SubItems[0].Text;
            frmAssignParameter.lblType.Text = listParametersOut.SelectedItems[0].SubItems[1].Text;
            frmAssignParameter.lblMandatory.Text = listParametersOut.SelectedItems[0].SubItems[2].Text;

            frmAssignParameter.ShowDialog(this);
            if(!frmAssignParameter.isCancel)
                listParametersOut.SelectedItems[0].SubItems[3].Text = frmAssignParameter.sAttribute;
            frmAssignParameter.Dispose();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
           Close();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            // costruisco la xmlApplication:
            xmlApplicationFunction = new XMLApplicationFunction();
            xmlApplicationFunction.Name = listFunctions.SelectedItems[0].SubItems[0].Text;
            xmlApplicationFunction.Application = cmbApplications.Text;

            for (int i = 0; i < listParametersIn.Items.Count; i++)
            {
                XMLFormalParameter xmlParameter = new XMLFormalParameter();
                xmlParameter.Name = listParametersIn.Items[i].SubItems[0].Text;
                xmlParameter.Value = listParametersIn.Items[i].SubItems[3].Text;
                xmlApplicationFunction.XMLFormalParameters.Add(xmlParameter);
            }

            for (int i = 0; i < listParametersOut.Items.Count; i++)
            {
                XMLFormalParameter xmlParameter = new XMLFormalParameter();
                xmlParameter.Name = listParametersOut.Items[i].SubItems[0].Text;

                string sBind;
                sBind = listParametersOut.Items[i].SubItems[3].Text;
                if (sBind.Substring(0, 1) == "[")
                {
                    xmlParameter.Bind = sBind.Substring(1, sBind.Length - 2);
                }

                xmlParameter.Value = listParametersOut.Items[i].SubItems[3].Text;
                xmlApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters.Add(xmlParameter);
            }

            Close();
        }

        /// <summary>
        /// Builds a new call from the list contents rather than editing the one passed in. It
        /// names the function whose parameters are listed, and does nothing while there is none.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            if(functionActivated == null)
            {
                return;
            }
            // costruisco la xmlApplication:
            xmlApplicationFunction = new XMLApplicationFunction();
            xmlApplicationFunction.Name = functionActivated.Name;
            // With a drop-down-list combo, Text is the selected application name.
            xmlApplicationFunction.Application = cmbApplications.Text;

            // Input rows are saved in on-screen order; listParametersIn has no sorting, so this is
            // the order in which FillListWithParameters added them. The fourth column becomes
            // Value.
            for (int i = 0; i < listParametersIn.Items.Count; i++)
            {
                XMLFormalParameter xmlParameter = new XMLFormalParameter();
                xmlParameter.Name = listParametersIn.Items[i].SubItems[0].Text;
                xmlParameter.Value = listParametersIn.Items[i].SubItems[3].Text;
                xmlParameter.Type = listParametersIn.Items[i].SubItems[1].Text;
                xmlApplicationFunction.XMLFormalParameters.Add(xmlParameter);
            }

            // Output rows follow listParametersOut, which sorts ascending by name, so they are
            // saved in that order.
            for (int i = 0; i < listParametersOut.Items.Count; i++)
            {
                XMLFormalParameter xmlParameter = new XMLFormalParameter();
                xmlParameter.Name = listParametersOut.Items[i].SubItems[0].Text;
                xmlParameter.Type = listParametersOut.Items[i].SubItems[1].Text;

                string sBind;
                sBind = listParametersOut.Items[i].SubItems[3].Text;
                // Only text starting with "[" sets Bind, with the first and last characters
                // dropped, so "[Total]" gives "Total"; an emptied cell sets none. Value keeps the
                // full cell text.
                if (sBind.StartsWith("["))
                {
                    xmlParameter.Bind = sBind.Substring(1, sBind.Length - 2);
                }

                xmlParameter.Value = listParametersOut.Items[i].SubItems[3].Text;
                xmlApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters.Add(xmlParameter);
            }

            // Closes with xmlApplicationFunction set; btnCancel_Click closes without touching it.
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
	}
}
