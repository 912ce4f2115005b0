/*
 * Edits one workflow activity whose XML lives in a Visio shape's Data1 cell. The shape constructor
 * fills the type lists from the shape's master name. BindObject then parses Data1 into an
 * XMLActivity, and FillForm copies its fields into the controls. Changing the type refills the
 * script types and merges that type's embedded attributes into the activity. The script,
 * attribute, grant and raw XML dialogs all edit that same XMLActivity instance. Save writes the
 * controls back, stores the XML in Data1 and sets or clears the shape text.
 */
using Microsoft.Office.Interop.Visio;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static Scenario.WorkflowEngine.Engine;
using Scenario.WorkflowEngine.DataModel;
using Scenario.WorkflowEngine.DataModel.Exception;
using Scenario.WorkflowEngine.DataModel.WorkflowDataTypes;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;
using Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData;

using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;

namespace Scenario.Modeler
{
	public class FormActivity : System.Windows.Forms.Form
	{
		private const string Attribute_MASTER = "Data Object";
		/// <summary>
		/// LoadControl looks for this as a substring of the master name; a match switches the type
		/// list to gateway types.
		/// </summary>
		private const string Gateway_MASTER = "Gateway";
		/// <summary>
		/// BindObject compares the master name exactly against this; such shapes are forced to
		/// SUBFLOW and the type list is locked.
		/// </summary>
		private const string COLLAPSED_SUBPROCESS_MASTER = "Collapsed Sub-Process";

			/// <summary>
			/// The caller passes this by ref, and it is handed on by ref to FormGrants; the
			/// parameterless constructor leaves it null.
			/// </summary>
			private XMLRoles xmlRoles;
	/// <summary>
	/// LoadControl fills this, and its keys become the entries of cmbDataTypes.
	/// </summary>
	private XMLDataTypes m_DataTypes;

		/// <summary>
		/// Set only through the XMLAttributes property and passed to FormApplications; it stays
		/// null unless a caller sets it.
		/// </summary>
		private XMLAttributes vAttributes = null;
		/// <summary>
		/// The activity being edited: every constructor creates a fresh one, BindObject parses into
		/// it, and every button reads or writes it.
		/// </summary>
		private Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity xmlActivity;
		/// <summary>
		/// BindObject sets this; while it is null, Save and the XML dialog change only xmlActivity
		/// and write nothing to a shape.
		/// </summary>
		private Microsoft.Office.Interop.Visio.Shape m_Shape;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TabControl tabBehaviour;
		private System.Windows.Forms.TabPage tabStart;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtReportStart;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdAutomaticStart;
		private System.Windows.Forms.RadioButton rdManualStart;
		private System.Windows.Forms.TabPage tabExecution;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbScriptType;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TabPage tabFinish;
		private System.Windows.Forms.ComboBox cmbExecutionType;
		private System.Windows.Forms.ComboBox cmbDataTypes;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox chkOnlyOne;
		private System.Windows.Forms.Button btnAction;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.RadioButton rdAutomaticExecution;
		private System.Windows.Forms.RadioButton rdManualExecution;
		private System.Windows.Forms.RadioButton rdAutomaticFinish;
		private System.Windows.Forms.RadioButton rdManualFinish;
		private System.Windows.Forms.TextBox txtReportFinish;
		private System.Windows.Forms.TextBox txtReportExecution;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbCatchType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private Button btnAttributes;
		private Button btnGrants;
		private Button btnName;
		private CheckBox chkViewName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls only; LoadControl is not called, so the type, execution type and
		/// data type lists stay empty.
		/// </summary>
		public FormActivity()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			xmlActivity = new Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity();
		}

		/// <summary>
		/// Used without a shape: the empty name makes Gateway's IndexOf return -1, so LoadControl
		/// takes the activity-type branch.
		/// </summary>
		public FormActivity(ref XMLRoles vRoles)
		{
			InitializeComponent();

			this.xmlRoles = vRoles;

			xmlActivity = new Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity();

			LoadControl(string.Empty);

		}

		/// <summary>
		/// The master name picks the type lists before BindObject loads the shape data, because
		/// setting cmbType.Text in FillForm only selects an entry LoadControl has already added.
		/// </summary>
		public FormActivity(Shape oSelectedShape, ref XMLRoles _xmlRoles)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.xmlRoles = _xmlRoles;

			xmlActivity = new Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity();

			string sName = Utility.GetMasterNameU(oSelectedShape);
			LoadControl(sName);

			try
			{

				// The title shows the shape's current text.
				this.Text = "Activity:" + oSelectedShape.Text;
				
				BindObject(oSelectedShape);

				// A shape with no visible text starts with View in Canvas cleared, so saving keeps
				// it blank unless the user ticks the box.
				if((oSelectedShape.Text == null) || (oSelectedShape.Text == String.Empty))
				{ this.chkViewName.Checked = false; }

			} 
			catch(System.Exception e)
			{
				// The message is logged and the exception rethrown, so a failing bind aborts
				// construction of the form.
				System.Console.WriteLine(e.Message);
				throw e;
			}
		}

		/// <summary>
		/// Write-only; the value is kept for the application dialog that btnAction_Click opens.
		/// </summary>
		public XMLAttributes XMLAttributes
		{
			set
			{
				this.vAttributes = value;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormActivity));
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnName = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.tabBehaviour = new System.Windows.Forms.TabControl();
			this.tabStart = new System.Windows.Forms.TabPage();
			this.chkOnlyOne = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtReportStart = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdAutomaticStart = new System.Windows.Forms.RadioButton();
			this.rdManualStart = new System.Windows.Forms.RadioButton();
			this.tabExecution = new System.Windows.Forms.TabPage();
			this.btnGrants = new System.Windows.Forms.Button();
			this.btnAttributes = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.txtReportExecution = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rdAutomaticExecution = new System.Windows.Forms.RadioButton();
			this.rdManualExecution = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnAction = new System.Windows.Forms.Button();
			this.cmbDataTypes = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbScriptType = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbExecutionType = new System.Windows.Forms.ComboBox();
			this.tabFinish = new System.Windows.Forms.TabPage();
			this.label10 = new System.Windows.Forms.Label();
			this.txtReportFinish = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rdAutomaticFinish = new System.Windows.Forms.RadioButton();
			this.rdManualFinish = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbCatchType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.chkViewName = new System.Windows.Forms.CheckBox();
			this.panel2.SuspendLayout();
			this.tabBehaviour.SuspendLayout();
			this.tabStart.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabExecution.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabFinish.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnName);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 481);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(702, 49);
			this.panel2.TabIndex = 14;
			// 
			// btnName
			// 
			this.btnName.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnName.Location = new System.Drawing.Point(536, 0);
			this.btnName.Name = "btnName";
			this.btnName.Size = new System.Drawing.Size(100, 49);
			this.btnName.TabIndex = 11;
			this.btnName.Text = "XML";
			this.btnName.Click += new System.EventHandler(this.btnName_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnCancel.Location = new System.Drawing.Point(0, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(60, 49);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSave.Location = new System.Drawing.Point(636, 0);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(66, 49);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// tabBehaviour
			// 
			this.tabBehaviour.Controls.Add(this.tabStart);
			this.tabBehaviour.Controls.Add(this.tabExecution);
			this.tabBehaviour.Controls.Add(this.tabFinish);
			this.tabBehaviour.Location = new System.Drawing.Point(0, 149);
			this.tabBehaviour.Name = "tabBehaviour";
			this.tabBehaviour.SelectedIndex = 0;
			this.tabBehaviour.Size = new System.Drawing.Size(687, 324);
			this.tabBehaviour.TabIndex = 15;
			// 
			// tabStart
			// 
			this.tabStart.Controls.Add(this.chkOnlyOne);
			this.tabStart.Controls.Add(this.label5);
			this.tabStart.Controls.Add(this.txtReportStart);
			this.tabStart.Controls.Add(this.groupBox1);
			this.tabStart.Location = new System.Drawing.Point(4, 22);
			this.tabStart.Name = "tabStart";
			this.tabStart.Size = new System.Drawing.Size(679, 298);
			this.tabStart.TabIndex = 0;
			this.tabStart.Text = "Start";
			// 
			// chkOnlyOne
			// 
			this.chkOnlyOne.Location = new System.Drawing.Point(187, 28);
			this.chkOnlyOne.Name = "chkOnlyOne";
			this.chkOnlyOne.Size = new System.Drawing.Size(206, 27);
			this.chkOnlyOne.TabIndex = 10;
			this.chkOnlyOne.Text = "Only One";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 69);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(73, 14);
			this.label5.TabIndex = 9;
			this.label5.Text = "Report";
			// 
			// txtReportStart
			// 
			this.txtReportStart.Location = new System.Drawing.Point(7, 83);
			this.txtReportStart.Multiline = true;
			this.txtReportStart.Name = "txtReportStart";
			this.txtReportStart.Size = new System.Drawing.Size(669, 125);
			this.txtReportStart.TabIndex = 8;
			this.txtReportStart.Text = "textBox1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdAutomaticStart);
			this.groupBox1.Controls.Add(this.rdManualStart);
			this.groupBox1.Location = new System.Drawing.Point(7, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(166, 48);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Mode";
			// 
			// rdAutomaticStart
			// 
			this.rdAutomaticStart.Checked = true;
			this.rdAutomaticStart.Location = new System.Drawing.Point(87, 21);
			this.rdAutomaticStart.Name = "rdAutomaticStart";
			this.rdAutomaticStart.Size = new System.Drawing.Size(73, 20);
			this.rdAutomaticStart.TabIndex = 1;
			this.rdAutomaticStart.TabStop = true;
			this.rdAutomaticStart.Text = "Automatic";
			// 
			// rdManualStart
			// 
			this.rdManualStart.Location = new System.Drawing.Point(20, 21);
			this.rdManualStart.Name = "rdManualStart";
			this.rdManualStart.Size = new System.Drawing.Size(80, 21);
			this.rdManualStart.TabIndex = 0;
			this.rdManualStart.Text = "Manual";
			// 
			// tabExecution
			// 
			this.tabExecution.Controls.Add(this.btnGrants);
			this.tabExecution.Controls.Add(this.btnAttributes);
			this.tabExecution.Controls.Add(this.label11);
			this.tabExecution.Controls.Add(this.txtReportExecution);
			this.tabExecution.Controls.Add(this.groupBox3);
			this.tabExecution.Controls.Add(this.groupBox4);
			this.tabExecution.Controls.Add(this.label9);
			this.tabExecution.Controls.Add(this.cmbExecutionType);
			this.tabExecution.Location = new System.Drawing.Point(4, 22);
			this.tabExecution.Name = "tabExecution";
			this.tabExecution.Size = new System.Drawing.Size(679, 298);
			this.tabExecution.TabIndex = 1;
			this.tabExecution.Text = "Execution";
			this.tabExecution.Visible = false;
			// 
			// btnGrants
			// 
			this.btnGrants.Location = new System.Drawing.Point(473, 69);
			this.btnGrants.Name = "btnGrants";
			this.btnGrants.Size = new System.Drawing.Size(134, 21);
			this.btnGrants.TabIndex = 17;
			this.btnGrants.Text = "Grants";
			this.btnGrants.Click += new System.EventHandler(this.btnGrants_Click);
			// 
			// btnAttributes
			// 
			this.btnAttributes.Location = new System.Drawing.Point(473, 35);
			this.btnAttributes.Name = "btnAttributes";
			this.btnAttributes.Size = new System.Drawing.Size(134, 20);
			this.btnAttributes.TabIndex = 16;
			this.btnAttributes.Text = "Attributes";
			this.btnAttributes.Click += new System.EventHandler(this.btnAttributes_Click);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(13, 153);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(74, 13);
			this.label11.TabIndex = 14;
			this.label11.Text = "Report";
			// 
			// txtReportExecution
			// 
			this.txtReportExecution.Location = new System.Drawing.Point(13, 166);
			this.txtReportExecution.Multiline = true;
			this.txtReportExecution.Name = "txtReportExecution";
			this.txtReportExecution.Size = new System.Drawing.Size(654, 125);
			this.txtReportExecution.TabIndex = 13;
			this.txtReportExecution.Text = "textBox1";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rdAutomaticExecution);
			this.groupBox3.Controls.Add(this.rdManualExecution);
			this.groupBox3.Location = new System.Drawing.Point(7, 14);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(166, 48);
			this.groupBox3.TabIndex = 12;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Mode";
			// 
			// rdAutomaticExecution
			// 
			this.rdAutomaticExecution.Checked = true;
			this.rdAutomaticExecution.Location = new System.Drawing.Point(87, 21);
			this.rdAutomaticExecution.Name = "rdAutomaticExecution";
			this.rdAutomaticExecution.Size = new System.Drawing.Size(73, 21);
			this.rdAutomaticExecution.TabIndex = 1;
			this.rdAutomaticExecution.TabStop = true;
			this.rdAutomaticExecution.Text = "Automatic";
			// 
			// rdManualExecution
			// 
			this.rdManualExecution.Location = new System.Drawing.Point(20, 21);
			this.rdManualExecution.Name = "rdManualExecution";
			this.rdManualExecution.Size = new System.Drawing.Size(80, 21);
			this.rdManualExecution.TabIndex = 0;
			this.rdManualExecution.Text = "Manual";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.btnAction);
			this.groupBox4.Controls.Add(this.cmbDataTypes);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.cmbScriptType);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Location = new System.Drawing.Point(7, 69);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(406, 70);
			this.groupBox4.TabIndex = 6;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Script";
			// 
			// btnAction
			// 
			this.btnAction.Location = new System.Drawing.Point(367, 35);
			this.btnAction.Name = "btnAction";
			this.btnAction.Size = new System.Drawing.Size(33, 20);
			this.btnAction.TabIndex = 12;
			this.btnAction.Text = "...";
			this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
			// 
			// cmbDataTypes
			// 
			this.cmbDataTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDataTypes.Location = new System.Drawing.Point(160, 35);
			this.cmbDataTypes.Name = "cmbDataTypes";
			this.cmbDataTypes.Size = new System.Drawing.Size(193, 21);
			this.cmbDataTypes.Sorted = true;
			this.cmbDataTypes.TabIndex = 11;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(13, 21);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(67, 14);
			this.label7.TabIndex = 10;
			this.label7.Text = "Script Type";
			// 
			// cmbScriptType
			// 
			this.cmbScriptType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbScriptType.Location = new System.Drawing.Point(13, 35);
			this.cmbScriptType.Name = "cmbScriptType";
			this.cmbScriptType.Size = new System.Drawing.Size(134, 21);
			this.cmbScriptType.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(160, 21);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(87, 14);
			this.label8.TabIndex = 7;
			this.label8.Text = "Name DataType";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(193, 14);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(34, 14);
			this.label9.TabIndex = 4;
			this.label9.Text = "Type";
			// 
			// cmbExecutionType
			// 
			this.cmbExecutionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbExecutionType.Location = new System.Drawing.Point(193, 35);
			this.cmbExecutionType.Name = "cmbExecutionType";
			this.cmbExecutionType.Size = new System.Drawing.Size(200, 21);
			this.cmbExecutionType.TabIndex = 1;
			// 
			// tabFinish
			// 
			this.tabFinish.Controls.Add(this.label10);
			this.tabFinish.Controls.Add(this.txtReportFinish);
			this.tabFinish.Controls.Add(this.groupBox5);
			this.tabFinish.Location = new System.Drawing.Point(4, 22);
			this.tabFinish.Name = "tabFinish";
			this.tabFinish.Size = new System.Drawing.Size(679, 298);
			this.tabFinish.TabIndex = 2;
			this.tabFinish.Text = "Finish";
			this.tabFinish.Visible = false;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(7, 69);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(73, 14);
			this.label10.TabIndex = 14;
			this.label10.Text = "Report";
			// 
			// txtReportFinish
			// 
			this.txtReportFinish.Location = new System.Drawing.Point(7, 83);
			this.txtReportFinish.Multiline = true;
			this.txtReportFinish.Name = "txtReportFinish";
			this.txtReportFinish.Size = new System.Drawing.Size(686, 125);
			this.txtReportFinish.TabIndex = 13;
			this.txtReportFinish.Text = "textBox1";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.rdAutomaticFinish);
			this.groupBox5.Controls.Add(this.rdManualFinish);
			this.groupBox5.Location = new System.Drawing.Point(7, 14);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(166, 48);
			this.groupBox5.TabIndex = 12;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Mode";
			// 
			// rdAutomaticFinish
			// 
			this.rdAutomaticFinish.Checked = true;
			this.rdAutomaticFinish.Location = new System.Drawing.Point(87, 21);
			this.rdAutomaticFinish.Name = "rdAutomaticFinish";
			this.rdAutomaticFinish.Size = new System.Drawing.Size(73, 21);
			this.rdAutomaticFinish.TabIndex = 1;
			this.rdAutomaticFinish.TabStop = true;
			this.rdAutomaticFinish.Text = "Automatic";
			// 
			// rdManualFinish
			// 
			this.rdManualFinish.Location = new System.Drawing.Point(20, 21);
			this.rdManualFinish.Name = "rdManualFinish";
			this.rdManualFinish.Size = new System.Drawing.Size(80, 21);
			this.rdManualFinish.TabIndex = 0;
			this.rdManualFinish.Text = "Manual";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(533, 14);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 14);
			this.label4.TabIndex = 23;
			this.label4.Text = "Catch";
			// 
			// cmbCatchType
			// 
			this.cmbCatchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCatchType.Enabled = false;
			this.cmbCatchType.ItemHeight = 13;
			this.cmbCatchType.Location = new System.Drawing.Point(533, 28);
			this.cmbCatchType.Name = "cmbCatchType";
			this.cmbCatchType.Size = new System.Drawing.Size(167, 21);
			this.cmbCatchType.TabIndex = 22;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(360, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 14);
			this.label3.TabIndex = 21;
			this.label3.Text = "Type";
			// 
			// cmbType
			// 
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.ItemHeight = 13;
			this.cmbType.Location = new System.Drawing.Point(360, 28);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(167, 21);
			this.cmbType.TabIndex = 20;
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 14);
			this.label2.TabIndex = 19;
			this.label2.Text = "Description";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(7, 81);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(686, 62);
			this.txtDescription.TabIndex = 18;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 14);
			this.label1.TabIndex = 17;
			this.label1.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(7, 28);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(333, 20);
			this.txtName.TabIndex = 16;
			// 
			// chkViewName
			// 
			this.chkViewName.Checked = true;
			this.chkViewName.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkViewName.Location = new System.Drawing.Point(183, 7);
			this.chkViewName.Name = "chkViewName";
			this.chkViewName.Size = new System.Drawing.Size(157, 21);
			this.chkViewName.TabIndex = 24;
			this.chkViewName.Text = "View in Canvas";
			this.chkViewName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FormActivity
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(702, 530);
			this.ControlBox = false;
			this.Controls.Add(this.chkViewName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmbCatchType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tabBehaviour);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormActivity";
			this.Text = "Activity";
			this.panel2.ResumeLayout(false);
			this.tabBehaviour.ResumeLayout(false);
			this.tabStart.ResumeLayout(false);
			this.tabStart.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.tabExecution.ResumeLayout(false);
			this.tabExecution.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.tabFinish.ResumeLayout(false);
			this.tabFinish.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Methods : Object

		/// <summary>
		/// Parses the shape's Data1 XML into xmlActivity when it is non-empty; in both branches a
		/// Collapsed Sub-Process master forces Type SUBFLOW and disables cmbType. Example: with
		/// empty Data1 on that master, the fresh activity gets SUBFLOW, FillForm selects it, and
		/// the script list offers the three SUBFLOW kinds.
		/// </summary>
		public void BindObject(Shape oShape)
		{
			bool enableTypeCtrl = true;
			m_Shape = oShape;
			string sMasterName;

			// Data1 is empty on a shape never saved; the fresh XMLActivity from the constructor is
			// then shown unchanged apart from the forced type.
			if(oShape.Data1 != "")
			{
				xmlActivity.Parse(oShape.Data1);
				
				sMasterName = Utility.GetMasterNameU(oShape);
				if (sMasterName == COLLAPSED_SUBPROCESS_MASTER)
				{
					this.xmlActivity.Type = "SUBFLOW";
					enableTypeCtrl = false;
				}
			}
			else
			{
				sMasterName = Utility.GetMasterNameU(oShape);
				if (sMasterName == COLLAPSED_SUBPROCESS_MASTER)
				{
					this.xmlActivity.Type = "SUBFLOW";
					enableTypeCtrl = false;
				}
			}

			FillForm();
			// Locks the type for collapsed sub-processes; the value FillForm set still drives the
			// script type list.
			this.cmbType.Enabled = enableTypeCtrl;

		}

		/// <summary>
		/// Copies xmlActivity into the controls. Setting cmbType.Text to a different listed type
		/// fires cmbType_SelectedIndexChanged, which refills cmbScriptType before the script type
		/// is set below. A Mode other than AUTOMATIC or MANUAL shows as Automatic, and an OnlyOne
		/// other than NO shows as checked.
		/// </summary>
		private void FillForm()
		{
			txtName.Text = xmlActivity.Name;
			txtDescription.Text = xmlActivity.Description;
			cmbType.Text = xmlActivity.Type;
			cmbCatchType.Text = xmlActivity.CatchType;

			Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLBehaviour Behaviour = this.xmlActivity.XMLBehaviour;
			
			txtReportStart.Text = Behaviour.XMLBehaviourStart.Report;
			
			switch (Behaviour.XMLBehaviourStart.Mode)
			{
				case "AUTOMATIC":
					rdAutomaticStart.Checked = true;
					break;
				case "MANUAL":
					rdManualStart.Checked = true;
					break;
				default:
					rdAutomaticStart.Checked = true;
					break;
			}
			
			switch (Behaviour.XMLBehaviourStart.OnlyOne)
			{
				case "NO":
					chkOnlyOne.Checked = false;
					break;
				case "YES":
					chkOnlyOne.Checked = true;
					break;
				default:
					chkOnlyOne.Checked = true;
					break;
			}
			
			txtReportExecution.Text = Behaviour.XMLBehaviourExecution.Report;
			
			// cmbDataTypes is a drop-down list, so only a key that LoadControl loaded can be
			// selected.
			cmbDataTypes.Text = Behaviour.XMLBehaviourExecution.XMLScript.DataType;

			// This must follow setting the type, because the type change handler is what fills
			// this list.
			cmbScriptType.Text = Behaviour.XMLBehaviourExecution.XMLScript.Type;
			// The execution type is shown only when the activity type set above matched no entry,
			// so a listed activity type and the script type read for it stay. Save writes cmbType
			// back to both fields.
			if (cmbType.SelectedIndex < 0)
				cmbType.Text = Behaviour.XMLBehaviourExecution.Type;

			switch (Behaviour.XMLBehaviourExecution.Mode)
			{
				case "AUTOMATIC":
					rdAutomaticExecution.Checked = true;
					break;
				case "MANUAL":
					rdManualExecution.Checked = true;
					break;
				default:
					rdAutomaticExecution.Checked = true;
					break;
			}
			
			txtReportFinish.Text = Behaviour.XMLBehaviourFinish.Report;
			switch (Behaviour.XMLBehaviourFinish.Mode)
			{
				case "AUTOMATIC":
					rdAutomaticFinish.Checked = true;
					break;
				case "MANUAL":
					rdManualFinish.Checked = true;
					break;
				default:
					rdAutomaticFinish.Checked = true;
					break;
			}
			
		}

		#endregion

		/// <summary>
		/// Copies every control back into xmlActivity; with a bound shape it also stores the XML in
		/// Data1 and shows or hides the name. The form then closes.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{

			xmlActivity.Name = this.txtName.Text;
			xmlActivity.Description = this.txtDescription.Text;
			xmlActivity.Type = this.cmbType.Text;
			xmlActivity.CatchType = this.cmbCatchType.Text;


			// A thrower references a catcher named after itself: saving an activity named Fail
			// gives ReferenceActivity Catcher_Fail.
			if (xmlActivity.Type == "THROWER")
			{
				xmlActivity.ReferenceActivity = "Catcher_" + xmlActivity.Name;
			}

			Scenario.WorkflowEngine.DataModel.WorkflowProcesses.XMLBehaviour Behaviour = this.xmlActivity.XMLBehaviour;
			Behaviour.XMLBehaviourStart.Report = this.txtReportStart.Text;
			// Radio buttons in one group box exclude each other, so only one of each pair writes
			// its mode.
			if (this.rdManualStart.Checked) 
				Behaviour.XMLBehaviourStart.Mode = "MANUAL";
			if (this.rdAutomaticStart.Checked) 
				Behaviour.XMLBehaviourStart.Mode = "AUTOMATIC";

			// OnlyOne is stored as the text YES or NO.
			if (this.chkOnlyOne.Checked) 
				Behaviour.XMLBehaviourStart.OnlyOne = "YES";
			else
				Behaviour.XMLBehaviourStart.OnlyOne = "NO";
			
			// The execution type receives the activity type, not the value of cmbExecutionType.
			Behaviour.XMLBehaviourExecution.Type = this.cmbType.Text;
			Behaviour.XMLBehaviourExecution.Report = this.txtReportExecution.Text;
			Behaviour.XMLBehaviourExecution.XMLScript.DataType = this.cmbDataTypes.Text;
			Behaviour.XMLBehaviourExecution.XMLScript.Type = this.cmbScriptType.Text;
			
			if (this.rdManualExecution.Checked) 
				Behaviour.XMLBehaviourExecution.Mode = "MANUAL";
			if (this.rdAutomaticExecution.Checked) 
				Behaviour.XMLBehaviourExecution.Mode = "AUTOMATIC";
			
			Behaviour.XMLBehaviourFinish.Report = this.txtReportFinish.Text;
			if (this.rdManualFinish.Checked) 
				Behaviour.XMLBehaviourFinish.Mode = "MANUAL";
			if (this.rdAutomaticFinish.Checked) 
				Behaviour.XMLBehaviourFinish.Mode = "AUTOMATIC";


			// Without a bound shape, the edits stay only in xmlActivity.
			if(m_Shape != null)
			{
				// Data1 holds the whole activity XML, which BindObject parses again the next time
				// the form opens.
				m_Shape.Data1 = xmlActivity.GetXML();

				// An emptied shape text is read back by the shape constructor as an unchecked View
				// in Canvas.
				if(chkViewName.Checked)
				{ m_Shape.Text = txtName.Text; }
				else
				{ m_Shape.Text = String.Empty; }
			}

			Close();
		}

		/// <summary>
		/// Fills the type lists. A name containing Gateway gets CONDITION, CATCHER and THROWER plus
		/// the catch types; any other name, including an empty one, gets the activity types. The
		/// single execution type is preselected. Data type keys come from DataTypesHelper. A
		/// failure is only written to the console, leaving the lists as far as they got.
		/// </summary>
		private void LoadControl(string sActivity)
		{
			try
			{
				if(sActivity.IndexOf(Gateway_MASTER) >= 0)
				{
					cmbType.Items.Add("CONDITION");
					cmbType.Items.Add("CATCHER");
					cmbType.Items.Add("THROWER");
					
					cmbCatchType.Items.Add("EVER"); 
					cmbCatchType.Items.Add("NEVER"); 
					cmbCatchType.Items.Add("ONLYONE");  
				}
				else 
				{
					cmbType.Items.Add("API");
					cmbType.Items.Add("SUBFLOW");
					cmbType.Items.Add("APPLICATION");
					cmbType.Items.Add("EMAIL");
					cmbType.Items.Add("XML");
					cmbType.Items.Add("EVENT");
					cmbType.Items.Add("END");
					cmbType.Items.Add("EXIT");
					cmbType.Items.Add("CONDITION");

				}
				
				cmbExecutionType.Items.Add("IMPLEMENTATION");
				cmbExecutionType.SelectedIndex = 0;

				m_DataTypes = DataTypesHelper.GetDataTypes();
				foreach(XMLDataType xmlDataType in m_DataTypes)
				{
					cmbDataTypes.Items.Add(xmlDataType.Key);
				}
			}
			catch(System.Exception e)
			{
				System.Console.WriteLine("The file could not be read:");
				System.Console.WriteLine(e.Message);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Refills the script types for the chosen type and enables Catch only for CATCHER; CATCHER
		/// and unlisted types leave the script list empty. It then adds each embedded attribute of
		/// the type that xmlActivity lacks; attributes it already has keep their values.
		/// </summary>
		private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reset first, so Catch stays enabled only while CATCHER is chosen.
			this.cmbCatchType.Enabled = false;

			// Cleared so that script types of the previous type do not remain.
			cmbScriptType.Items.Clear();

			switch(cmbType.Text)
			{
				case "API":
					cmbScriptType.Items.Add("API_ASYNC");
					cmbScriptType.Items.Add("API_SYNCH");
					break;
				case "SUBFLOW":
					cmbScriptType.Items.Add("SUBFLOW_ASYNC");
					cmbScriptType.Items.Add("SUBFLOW_SYNCH");
					cmbScriptType.Items.Add("SUBFLOW_SPECIAL");
					break;
				case "CONDITION":
					cmbScriptType.Items.Add("EVAL_EXPRESSION");
					cmbScriptType.Items.Add("LOOP_COUNTER");
					cmbScriptType.Items.Add("LOOP_EXPRESSION");
					break;
				case "EVENT":
					cmbScriptType.Items.Add("EVENT_CONSUMER");
					cmbScriptType.Items.Add("EVENT_MAKER");
					break;
				case "END":
				case "EXIT":
					cmbScriptType.Items.Add("NONE");
					break;
				case "THROWER":
					cmbScriptType.Items.Add("EVAL_EXPRESSION");
					break;
				case "CATCHER":
					this.cmbCatchType.Enabled = true;
					break;	
				case "APPLICATION":
					cmbScriptType.Items.Add("APPLICATION");
					break;	
				case "EMAIL":
					cmbScriptType.Items.Add("EMAIL");
					break;	
				case "XML":
					cmbScriptType.Items.Add("XSLT");
					break;	
				default:
					break;
			}

			XMLAttributes xmlAttributes = WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity.GetEmbeddedAttributes(this.cmbType.Text);
			XMLAttribute xmlAttribute = null;

			// Attributes added for an earlier type are never removed, so choosing API and then
			// SUBFLOW keeps both sets.
			for(int i = 0; i < xmlAttributes.Count; i++)
			{
				try
				{
					// The result is discarded; the call only tests existence, and a missing name
					// throws AttributeNotFound.
					xmlAttribute = this.xmlActivity.XMLAttributes.Get(((XMLAttribute)xmlAttributes[i]).Name);
				}
				catch(AttributeNotFound)
				{
					this.xmlActivity.XMLAttributes.Add((XMLAttribute)xmlAttributes[i]);
				}
			}
		}

		/// <summary>
		/// Opens an editor for the execution script value: the application dialog when the script
		/// type is APPLICATION, otherwise the generic script dialog. The value is replaced only
		/// when the dialog returns a non-null object.
		/// </summary>
		private void btnAction_Click(object sender, System.EventArgs e)
		{
			string xmlParam = this.xmlActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value;

			switch(cmbScriptType.Text)
			{
					// Support APPLICATION
				case "APPLICATION":
					FormApplications frmApplication;
					// A stored value is parsed into an application function first; a parse failure
					// is ignored and the dialog still gets that object.
					if(xmlParam.Length > 0)
					{
						XMLApplicationFunction vApplication = new XMLApplicationFunction();
						try
						{
							vApplication.Parse(xmlParam);
						}
						catch {}
						frmApplication = new FormApplications(vApplication);
					}
					else
						frmApplication = new FormApplications();

					// These are the attributes given through the XMLAttributes property, possibly
					// null.
					frmApplication.XMLAttributes = this.vAttributes;
					frmApplication.ShowDialog(this);

					if(frmApplication.xmlApplicationFunction != null)
					{
						this.xmlActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value = frmApplication.xmlApplicationFunction.GetXML();
					}
					frmApplication.Dispose();
					break;
				default:
					// The raw script value is passed unchanged.
					FormScriptAction frm = new FormScriptAction(xmlParam);
					frm.ShowDialog(this);

					if(frm.xmlScript != null)
					{
						this.xmlActivity.XMLBehaviour.XMLBehaviourExecution.XMLScript.Value = frm.xmlScript.Value;
					}
					frm.Dispose();

					break;
			}
		}

		/// <summary>
		/// Edits the activity's attributes alongside those embedded for the current type; the list
		/// goes by ref and is assigned back afterwards, so a list the dialog replaced is kept.
		/// </summary>
		private void btnAttributes_Click(object sender, System.EventArgs e)
		{
			XMLAttributes xmlAttributes = this.xmlActivity.XMLAttributes;
			FormAttributes frm = new FormAttributes(ref xmlAttributes, 
				WorkflowEngine.DataModel.WorkflowProcesses.XMLActivity.GetEmbeddedAttributes(cmbType.Text));
			frm.ShowDialog(this);

			xmlActivity.XMLAttributes = xmlAttributes;
			frm.Dispose();
		}


		/// <summary>
		/// Grants are replaced only when the dialog returns non-null; roles are passed by ref to
		/// this form's own field.
		/// </summary>
		private void btnGrants_Click(object sender, System.EventArgs e)
		{
			FormGrants frm = new FormGrants(xmlActivity.XMLGrants, ref xmlRoles);
			frm.ShowDialog(this);

			if(frm.XMLGrants != null)
				this.xmlActivity.XMLGrants = frm.XMLGrants;
			frm.Dispose();
		}

		/// <summary>
		/// Shows the activity as indented XML for direct editing. On OK the text is parsed into
		/// xmlActivity and, if a shape is bound, written straight to Data1 with the name as shape
		/// text, regardless of View in Canvas. The form closes in every case, so the other controls
		/// are not saved.
		/// </summary>
		private void btnName_Click(object sender, System.EventArgs e)
		{
			FormXML frm = new FormXML();
			if(xmlActivity != null)
			{
				frm.XML = xmlActivity.GetXML(true,0);
			}
			frm.ShowDialog(this);
			if(frm.OK)
			{
				xmlActivity.Parse(frm.XML);
				if(m_Shape != null)
				{
					// The edited text itself is stored, not XML regenerated by GetXML.
					m_Shape.Data1 = frm.XML;
					m_Shape.Text = xmlActivity.Name;
				}
			}
			frm.Dispose();
			Close();
		}

	}
}
