/*
 * Hosts a Visio drawing control as the editor for workflow diagrams and keeps an in-memory model
 * of participants (xmlRoles) and workflows (xmlWorkflows) in step with the drawing's pages.
 * OpenDocument loads a .vsd file into the control and reads both models back from the document's
 * SolutionXML entries, and the save handlers write them into those same entries before saving.
 * Page events add or remove a workflow named after the page, and shape events open dialogs that
 * store each shape's definition as XML in its Data1 cell. BuildModel walks every page's shapes and
 * rebuilds each matching workflow's activities, transitions, messages and attributes from that
 * Data1 XML; the check and template-export handlers call it before using the workflows.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

using AxMicrosoft.Office.Interop.VisOcx;

using Scenario.WorkflowEngine;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;
using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;

using OleCommandTarget;

namespace Scenario.Modeler
{
	public class MainForm : System.Windows.Forms.Form
	{

		#region Fields (22) 

		/// <summary>
		/// Embedded Visio drawing control: setting its Src opens a file, and its Document, Window
		/// and Application are the objects every handler below reads and edits.
		/// </summary>
		private AxDrawingControl axDrawingControl1;

		private MenuItem menuItem1;
		private MainMenu mainMenu1;
		private MenuItem menuNew;
		private MenuItem menuNewBP;
		private MenuItem menuNewPCM;
		private MenuItem menuOpen;
		private MenuItem menuItem8;
		private MenuItem menuSave;
		private MenuItem menuSaveAs;
		private MenuItem menuSaveasWebPage;
		private MenuItem menuItem11;
		private MenuItem mnuPrintPreview;
		private MenuItem menuItem9;
		private MenuItem menuConfiguration;
		private MenuItem menuItem12;
		private MenuItem menuRecentFiles;
		private MenuItem menuItem13;
		private MenuItem menuExit;
		private MenuItem menuItem21;
		private MenuItem menuProcessProperties;
		private MenuItem menuItem3;
		private MenuItem menuCheck;
		private MenuItem menuManageCheck;
		private MenuItem menuItem22;
		private MenuItem menuApplications;
		private MenuItem menuDataTypes;
		private MenuItem menuPartecipants;
		private MenuItem menuItem26;
		private MenuItem mnuCreateTemplate;
		private MenuItem menuItem5;
		private MenuItem mnuStartTemplate;
		private MenuItem menuItem6;
		private MenuItem menuInstanceOpen;
		private MenuItem menuInstanceRestart;
		private MenuItem menuItem4;
		private MenuItem mnuRotateCanvas;
		private MenuItem menuLayersManager;
		private MenuItem menuItem14;
		private MenuItem menuManual;
		private MenuItem menuTutorial;
		private MenuItem menuItem17;
		private MenuItem mnuSendFeedBack;
		private MenuItem menuItem25;
		private MenuItem menuAboutModeler;
		private MenuItem menuItem2;
		private MenuItem menuItem15;
		private MenuItem menuAboutScenario;
		private MenuItem menuAboutTorviRo;
		private MenuItem menuItem18;
		private MenuItem menuWWWLinks;
		private MenuItem menuItem7;
		private MenuItem menuStencilInfosName;
		private MenuItem mnuWindowSettings;
		private MenuItem menuItem10;
		private MenuItem menuItem16;
		private MenuItem menuItem19;
		private MenuItem menuItem20;
		private MenuItem mnuXSDEditor;
		private MenuItem menuXMLDB;
		private MenuItem menuXSDInference;

		/// <summary>
		/// Document currently shown in the control, set by OpenDocument and set to null by the
		/// BeforeWindowClosed handler.
		/// </summary>
		private Microsoft.Office.Interop.Visio.Document auditDocument;
        private MenuItem menuItem23;

        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripPartecipants;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSplitButton toolStripButton8;
        private ToolStripMenuItem creatToolStripMenuItem;
        private ToolStripMenuItem eseguiToolStripMenuItem;
        private ToolStripMenuItem apriToolStripMenuItem;
        private ToolStripMenuItem restartToolStripMenuItem;
        private ToolStripButton toolStripButton4;

        private const string COST_PROPERTY = "Cost";
        private const string AUDIT_DIAGRAM_TEMPLATE = "BPMN.VST";
        private const string CUSTOM_PROPERTY_PREFIX = "Prop.";
        private const string ASTERISK = "*";

        /// <summary>
        /// Master universal names that identify each kind of shape. Results of
        /// Utility.GetMasterNameU are compared against these with exact, case-sensitive string
        /// equality in every switch below, so a shape whose master name differs by even one
        /// character falls into the default branches.
        /// </summary>
        const string Start_MASTER = "Start";
        const string End_MASTER = "End";
        const string Intermediate_MASTER = "Intermediate";
        const string Activity_MASTER = "Activity";
        const string Gateway_MASTER = "Gateway";
        const string GatewayOR_MASTER = "Gateway OR";
        const string GatewayAND_MASTER = "Gateway AND";
        const string GatewayXOR_MASTER = "Gateway XOR";
        const string GatewayEvent_MASTER = "Gateway Event-Based";
        const string GatewayComplex = "Gateway Complex";
        const string Flow_MASTER = "Flow";
        const string MessageFlow_MASTER = "Message Flow";
        /// <summary>
        /// Shapes built from this master carry a list of workflow attributes as XML in Data1, read
        /// by BuildModel and RetrieveAttributes.
        /// </summary>
        const string Attribute_MASTER = "3D stack top";
        const string COLLAPSED_SUBPROCESS_MASTER = "Collapsed Sub-Process";


        private string sScenarioExecutionPath = string.Empty;
		/// <summary>
		/// Pages of auditDocument. BuildModel and RetrieveAttributes index it from 1 to Count
		/// inclusive, as Visio collections are 1-based; it is null after the drawing window closes.
		/// </summary>
		private Microsoft.Office.Interop.Visio.Pages pagesInDocument;
        /// <summary>
        /// Context menu shown on right-click over a modelled shape; its Tag carries the clicked
        /// shape to shortcutMenu_Click.
        /// </summary>
        private ContextMenu shapeShortcutMenu;
        private MenuItem shortcutMenu;
        private SaveFileDialog saveFileDialog1;
        private FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// Participants model, rebuilt from the document on every OpenDocument, replaced by the
        /// Participants dialog and passed by ref to the activity dialog.
        /// </summary>
        private XMLRoles xmlRoles;
        /// <summary>
        /// One workflow per drawing page, matched to its page only by exact name equality;
        /// BuildModel, the page event handlers and the save handlers all rely on that pairing.
        /// </summary>
        public XMLWorkflows xmlWorkflows;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private OpenFileDialog openFileDialog1;

		#endregion Fields 

		/// <summary>
		/// Startup order: logging is configured, the designer builds the controls, then blank.vsd
		/// from the application folder is loaded so the form always opens with a document and both
		/// models set.
		/// </summary>
		public MainForm()
		{
            //CFG
            string cfgFile = System.Reflection.Assembly.GetEntryAssembly().GetName().Name + ".exe.config";
            // The config name is built from the entry assembly name, e.g. an executable named
            // Modeler reads Modeler.exe.config; the relative path is resolved against the current
            // working directory, not the application folder.
            log4net.Config.XmlConfigurator.Configure(new FileInfo(cfgFile));

			// Must run before OpenDocument, because it creates axDrawingControl1, which
			// OpenDocument loads the file into.
			InitializeComponent();
            log.Info("Inizializing Scenario Engine");

            //Loading file for default startup (blank)
            OpenDocument(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blank.vsd"));
            ((Microsoft.Office.Interop.Visio.IVApplication)((Microsoft.Office.Interop.Visio.IVWindow)this.axDrawingControl1.Window).Application).OnDataChangeDelay = -2;
		}

		#region Methods (4) 

		// Public Methods (1) 

        public string BuildModel()
        {           
            // Collects one line for each page that has no workflow with the same name; for pages
            // Main and Sub with only Main registered, the result is "Sub not created.\n" and Sub
            // is skipped entirely.
            string sWarnings = string.Empty;
           
            // Every page is built, not only the active one.
            for (int pageCounter = 1; pageCounter <= pagesInDocument.Count; pageCounter++)
            {
                Microsoft.Office.Interop.Visio.Page page = pagesInDocument[pageCounter];
                bool bAddedStart = false;
                bool bAddedEnd = false;
                XMLWorkflow xmlWorkflow = null;
                // Linear search by exact name; if two workflows share a name, only the first is
                // rebuilt.
                for (int j = 0; j < xmlWorkflows.Count; j++)
                {
                    if (((XMLWorkflow)xmlWorkflows[j]).Name == page.Name)
                    {
                        xmlWorkflow = (XMLWorkflow)xmlWorkflows[j];
                        break;
                    }
                }
                if (xmlWorkflow == null)
                {
                    sWarnings += page.Name + " not created.\n";
                }
                else
                {
                    // Fresh collections on every call, so running BuildModel twice does not
                    // duplicate entries from the earlier run.
                    xmlWorkflow.XMLActivities = new XMLActivities();
                    xmlWorkflow.XMLAttributes = new XMLAttributes();
                    xmlWorkflow.XMLTransitions = new XMLTransitions();
                    xmlWorkflow.XMLMessages = new XMLMessages();

                    for (int i = 1; i <= page.Shapes.Count; i++)
                    {
                        Microsoft.Office.Interop.Visio.Shape shape = page.Shapes[i];

                        Console.WriteLine(shape.NameU);

                        // The master name alone decides how the shape's Data1 is read; connectors,
                        // attribute stacks, start and end shapes get special handling and
                        // everything else is treated as an activity.
                        string sMasterNameU = Utility.GetMasterNameU(shape);

                        switch (sMasterNameU)
                        {
                            // The message is added to the workflow before its endpoints are
                            // resolved, so if resolving one throws, the message stays in the list
                            // with whatever From and To were set up to that point.
                            case MessageFlow_MASTER:
                                try
                                {
                                    XMLMessage xmlMessage = new XMLMessage();
                                    // An empty Data1 leaves the message with its default values
                                    // and only the glued endpoints fill it in.
                                    if (shape.Data1 != string.Empty)
                                    {
                                        xmlMessage.Parse(shape.Data1);
                                    }
                                    xmlWorkflow.XMLMessages.Add(xmlMessage);

                                    // Each Connect is one glued end of this connector; FromPart
                                    // tells which end, so the begin end sets From and the end end
                                    // sets To.
                                    Microsoft.Office.Interop.Visio.Connects cntConnects = shape.Connects;
                                    foreach (Microsoft.Office.Interop.Visio.Connect connect in cntConnects)
                                    {
                                        Microsoft.Office.Interop.Visio.Shape toSheet = connect.ToSheet;
                                        string sMasterNameU2 = Utility.GetMasterNameU(toSheet);
                                        if (sMasterNameU2 == Activity_MASTER ||
                                            sMasterNameU2 == Gateway_MASTER ||
                                            sMasterNameU2 == COLLAPSED_SUBPROCESS_MASTER)
                                        {
                                            XMLActivity xmlActivity = new XMLActivity();
                                            // The endpoint name comes from parsing the target
                                            // shape's own Data1; a failure here jumps to the catch
                                            // below and skips the remaining connections of this
                                            // connector.
                                            xmlActivity.Parse(toSheet.Data1);
                                            int iFrom = connect.FromPart;
                                            switch (iFrom)
                                            {
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visBegin:
                                                    xmlMessage.From = xmlActivity.Name;
                                                    break;
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visEnd:
                                                    xmlMessage.To = xmlActivity.Name;
                                                    break;
                                            }
                                        }
                                        else if (sMasterNameU2 == Start_MASTER)
                                        {                                        
                                            // A Start shape only counts as a source: gluing the
                                            // connector's end to it sets nothing.
                                            int iFrom = connect.FromPart;
                                            switch (iFrom)
                                            {
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visBegin:
                                                    xmlMessage.From = Start_MASTER;
                                                    break;
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visEnd:

                                                    break;
                                            }
                                        }
                                        else if (sMasterNameU2 == End_MASTER)
                                        {                                        
                                            // An End shape only counts as a target, named "End";
                                            // gluing the connector's begin to it sets nothing.
                                            int iFrom = connect.FromPart;
                                            switch (iFrom)
                                            {
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visBegin:

                                                    break;
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visEnd:
                                                    xmlMessage.To = "End";
                                                    break;
                                            }
                                        }
                                        else if (sMasterNameU2 == "Pool/Lane")
                                        {
                                            // For a pool or lane the name is the text of its first
                                            // sub-shape with non-empty text; for sub-shapes with
                                            // texts "" and "Sales", the endpoint becomes "Sales".
                                            for (int k = 1; k <= toSheet.Shapes.Count; k++)
                                            {
                                                string sName = toSheet.Shapes[k].Text;
                                                if (sName.CompareTo(String.Empty) != 0)
                                                {
                                                    int iFrom = connect.FromPart;
                                                    switch (iFrom)
                                                    {
                                                        case (int)Microsoft.Office.Interop.Visio.VisFromParts.visBegin:
                                                            xmlMessage.From = sName;
                                                            break;
                                                        case (int)Microsoft.Office.Interop.Visio.VisFromParts.visEnd:
                                                            xmlMessage.To = sName;
                                                            break;
                                                    }
                                                    // Leaves the sub-shape loop once a name has been
                                                    // used, so later labelled sub-shapes are ignored.
                                                    break;
                                                }
                                            }
                                        }

                                    }

                                }
                                catch (Exception)
                                {
                                    // Only the shape name is written to the console; no warning
                                    // reaches the returned string.
                                    System.Console.WriteLine(shape.Name);
                                }
                                break;
                            // Same endpoint rules as message flows except that pools and lanes are
                            // not handled, so a flow glued to a lane gets no endpoint from it.
                            case Flow_MASTER:                               
                                try
                                {
                                    XMLTransition xmlTransition = new XMLTransition();
                                    if (shape.Data1 != string.Empty)
                                    {
                                        xmlTransition.Parse(shape.Data1);
                                    }
                                    xmlWorkflow.XMLTransitions.Add(xmlTransition);

                                    Microsoft.Office.Interop.Visio.Connects cntConnects = shape.Connects;
                                    foreach (Microsoft.Office.Interop.Visio.Connect connect in cntConnects)
                                    {
                                        Microsoft.Office.Interop.Visio.Shape toSheet = connect.ToSheet;
                                        string sMasterNameU2 = Utility.GetMasterNameU(toSheet);
                                        if (sMasterNameU2 == Activity_MASTER ||
                                            sMasterNameU2 == Gateway_MASTER ||
                                            sMasterNameU2 == COLLAPSED_SUBPROCESS_MASTER)
                                        {
                                            XMLActivity xmlActivity = new XMLActivity();
                                            xmlActivity.Parse(toSheet.Data1);
                                            int iFrom = connect.FromPart;
                                            switch (iFrom)
                                            {
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visBegin:
                                                    xmlTransition.From = xmlActivity.Name;
                                                    break;
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visEnd:
                                                    xmlTransition.To = xmlActivity.Name;
                                                    break;
                                            }
                                        }
                                        else if (sMasterNameU2 == Start_MASTER)
                                        {
                                            int iFrom = connect.FromPart;
                                            switch (iFrom)
                                            {
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visBegin:
                                                    xmlTransition.From = Start_MASTER;
                                                    break;
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visEnd:

                                                    break;
                                            }
                                        }
                                        else if (sMasterNameU2 == End_MASTER)
                                        {
                                            int iFrom = connect.FromPart;
                                            switch (iFrom)
                                            {
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visBegin:

                                                    break;
                                                case (int)Microsoft.Office.Interop.Visio.VisFromParts.visEnd:
                                                    xmlTransition.To = "End";
                                                    break;
                                            }
                                        }
                                    }

                                }
                                catch (Exception)
                                {
                                    System.Console.WriteLine(shape.Name);
                                }
                                break;
                            // Each attribute stack's list is handed to the workflow's
                            // AddAttributes; a stack with empty Data1 contributes nothing.
                            case Attribute_MASTER:
                                // componi l'XMLAttributes
                                if (shape.Data1 != string.Empty)
                                {
                                    XMLAttributes xmlAttributes = new XMLAttributes();
                                    xmlAttributes.Parse(shape.Data1);
                                    xmlWorkflow.AddAttributes(xmlAttributes);
                                }

                                break;
                            case Start_MASTER:
                                
                                // Only the first Start shape on a page adds a start activity, so
                                // several Start shapes still give one start activity per workflow.
                                if (bAddedStart)
                                {
                                    continue;
                                }

                                XMLActivity startActivity = xmlWorkflow.AddStartActivity();
                                bAddedStart = true;
                                continue;
                            // As with Start, at most one end activity is added per page however
                            // many End shapes it has.
                            case End_MASTER:
                                if (!bAddedEnd)
                                {
                                    XMLActivity endActivity = xmlWorkflow.AddEndActivity();
                                    bAddedEnd=true;
                                }
                                continue;
                            case Activity_MASTER:
                            case Gateway_MASTER:
                            case COLLAPSED_SUBPROCESS_MASTER:
                            // Any master not matched above, including shapes this form never set
                            // Data1 on, is parsed as an activity; shapes whose Data1 fails to
                            // parse are logged by name and left out of the model.
                            default:
                                try
                                {
                                    XMLActivity xmlActivity = new XMLActivity();
                                    xmlActivity.Parse(shape.Data1);
                                    xmlWorkflow.XMLActivities.Add(xmlActivity);
                                }
                                catch (Exception)
                                {

                                    System.Console.WriteLine(shape.Name);
                                }
                                break;

                        }
                    }
                }
            }
            // An empty string means every page had a matching workflow.
            return sWarnings;
        }

        #endregion Methods 

		#region Methods (22) 

		// Private Methods (22) 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only when called from Dispose, not from the
			// finalizer, then lets the base form release its own resources.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuNew = new System.Windows.Forms.MenuItem();
            this.menuNewBP = new System.Windows.Forms.MenuItem();
            this.menuNewPCM = new System.Windows.Forms.MenuItem();
            this.menuOpen = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuSave = new System.Windows.Forms.MenuItem();
            this.menuSaveAs = new System.Windows.Forms.MenuItem();
            this.menuSaveasWebPage = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.mnuPrintPreview = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuConfiguration = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuRecentFiles = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.menuProcessProperties = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuCheck = new System.Windows.Forms.MenuItem();
            this.menuManageCheck = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.menuApplications = new System.Windows.Forms.MenuItem();
            this.menuDataTypes = new System.Windows.Forms.MenuItem();
            this.menuPartecipants = new System.Windows.Forms.MenuItem();
            this.menuItem26 = new System.Windows.Forms.MenuItem();
            this.mnuCreateTemplate = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuStartTemplate = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuInstanceOpen = new System.Windows.Forms.MenuItem();
            this.menuInstanceRestart = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuRotateCanvas = new System.Windows.Forms.MenuItem();
            this.menuLayersManager = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuManual = new System.Windows.Forms.MenuItem();
            this.menuTutorial = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.mnuSendFeedBack = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.menuAboutModeler = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuAboutScenario = new System.Windows.Forms.MenuItem();
            this.menuAboutTorviRo = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuWWWLinks = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuStencilInfosName = new System.Windows.Forms.MenuItem();
            this.mnuWindowSettings = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.mnuXSDEditor = new System.Windows.Forms.MenuItem();
            this.menuXMLDB = new System.Windows.Forms.MenuItem();
            this.menuXSDInference = new System.Windows.Forms.MenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.shapeShortcutMenu = new System.Windows.Forms.ContextMenu();
            this.shortcutMenu = new System.Windows.Forms.MenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.axDrawingControl1 = new AxMicrosoft.Office.Interop.VisOcx.AxDrawingControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripPartecipants = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripSplitButton();
            this.creatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eseguiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.apriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.axDrawingControl1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem21,
            this.menuItem26,
            this.menuItem4,
            this.menuItem14,
            this.menuItem7});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuNew,
            this.menuOpen,
            this.menuItem8,
            this.menuSave,
            this.menuSaveAs,
            this.menuSaveasWebPage,
            this.menuItem11,
            this.mnuPrintPreview,
            this.menuItem9,
            this.menuConfiguration,
            this.menuItem12,
            this.menuRecentFiles,
            this.menuItem13,
            this.menuExit});
            this.menuItem1.Text = "File";
            // 
            // menuNew
            // 
            this.menuNew.Index = 0;
            this.menuNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuNewBP,
            this.menuNewPCM});
            this.menuNew.Text = "New";
            this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
            // 
            // menuNewBP
            // 
            this.menuNewBP.Index = 0;
            this.menuNewBP.Text = "Scenario Business Process";
            this.menuNewBP.Click += new System.EventHandler(this.menuNewBP_Click);
            // 
            // menuNewPCM
            // 
            this.menuNewPCM.Index = 1;
            this.menuNewPCM.Text = "Scenario PCM Process";
            this.menuNewPCM.Click += new System.EventHandler(this.menuNewPCM_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.Index = 1;
            this.menuOpen.Text = "Open";
            this.menuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 2;
            this.menuItem8.Text = "-";
            // 
            // menuSave
            // 
            this.menuSave.Index = 3;
            this.menuSave.Text = "Save";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.Index = 4;
            this.menuSaveAs.Text = "Save as";
            this.menuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // menuSaveasWebPage
            // 
            this.menuSaveasWebPage.Index = 5;
            this.menuSaveasWebPage.Text = "Save as WEB Page";
            this.menuSaveasWebPage.Click += new System.EventHandler(this.menuSaveasWebPage_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 6;
            this.menuItem11.Text = "-";
            // 
            // mnuPrintPreview
            // 
            this.mnuPrintPreview.Index = 7;
            this.mnuPrintPreview.Text = "Print Preview";
            this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 8;
            this.menuItem9.Text = "-";
            // 
            // menuConfiguration
            // 
            this.menuConfiguration.Index = 9;
            this.menuConfiguration.Text = "Configuration";
            this.menuConfiguration.Click += new System.EventHandler(this.menuConfiguration_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 10;
            this.menuItem12.Text = "-";
            // 
            // menuRecentFiles
            // 
            this.menuRecentFiles.Index = 11;
            this.menuRecentFiles.Text = "Recent Files";
            this.menuRecentFiles.Click += new System.EventHandler(this.menuRecentFiles_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Index = 12;
            this.menuItem13.Text = "-";
            // 
            // menuExit
            // 
            this.menuExit.Index = 13;
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuItem21
            // 
            this.menuItem21.Index = 1;
            this.menuItem21.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuProcessProperties,
            this.menuItem3,
            this.menuCheck,
            this.menuManageCheck,
            this.menuItem22,
            this.menuApplications,
            this.menuDataTypes,
            this.menuPartecipants});
            this.menuItem21.Text = "Scenario Business Process";
            // 
            // menuProcessProperties
            // 
            this.menuProcessProperties.Index = 0;
            this.menuProcessProperties.Text = "Properties";
            this.menuProcessProperties.Click += new System.EventHandler(this.menuProcessProperties_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // menuCheck
            // 
            this.menuCheck.Index = 2;
            this.menuCheck.Text = "Check";
            this.menuCheck.Click += new System.EventHandler(this.menuCheck_Click);
            // 
            // menuManageCheck
            // 
            this.menuManageCheck.Index = 3;
            this.menuManageCheck.Text = "Manage Check";
            this.menuManageCheck.Click += new System.EventHandler(this.menuManageCheck_Click);
            // 
            // menuItem22
            // 
            this.menuItem22.Index = 4;
            this.menuItem22.Text = "-";
            // 
            // menuApplications
            // 
            this.menuApplications.Index = 5;
            this.menuApplications.Text = "Applications";
            this.menuApplications.Click += new System.EventHandler(this.menuApplications_Click);
            // 
            // menuDataTypes
            // 
            this.menuDataTypes.Index = 6;
            this.menuDataTypes.Text = "DataTypes";
            this.menuDataTypes.Click += new System.EventHandler(this.menuDataTypes_Click);
            // 
            // menuPartecipants
            // 
            this.menuPartecipants.Index = 7;
            this.menuPartecipants.Text = "Partecipants";
            this.menuPartecipants.Click += new System.EventHandler(this.menuPartecipants_Click);
            // 
            // menuItem26
            // 
            this.menuItem26.Index = 2;
            this.menuItem26.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCreateTemplate,
            this.menuItem5,
            this.mnuStartTemplate,
            this.menuItem6,
            this.menuInstanceOpen,
            this.menuInstanceRestart});
            this.menuItem26.Text = "Scenario Workflow Manager";
            // 
            // mnuCreateTemplate
            // 
            this.mnuCreateTemplate.Index = 0;
            this.mnuCreateTemplate.Text = "Create Template";
            this.mnuCreateTemplate.Click += new System.EventHandler(this.mnuCreateTemplate_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "-";
            // 
            // mnuStartTemplate
            // 
            this.mnuStartTemplate.Index = 2;
            this.mnuStartTemplate.Text = "Start Template";
            this.mnuStartTemplate.Click += new System.EventHandler(this.mnuStartTemplate_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 3;
            this.menuItem6.Text = "-";
            // 
            // menuInstanceOpen
            // 
            this.menuInstanceOpen.Index = 4;
            this.menuInstanceOpen.Text = "Open Instance";
            this.menuInstanceOpen.Click += new System.EventHandler(this.menuInstanceOpen_Click);
            // 
            // menuInstanceRestart
            // 
            this.menuInstanceRestart.Index = 5;
            this.menuInstanceRestart.Text = "Restart Process";
            this.menuInstanceRestart.Click += new System.EventHandler(this.menuInstanceRestart_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 3;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuRotateCanvas,
            this.menuLayersManager});
            this.menuItem4.Text = "Canvas";
            // 
            // mnuRotateCanvas
            // 
            this.mnuRotateCanvas.Index = 0;
            this.mnuRotateCanvas.Text = "Rotate Canvas";
            this.mnuRotateCanvas.Click += new System.EventHandler(this.mnuRotateCanvas_Click);
            // 
            // menuLayersManager
            // 
            this.menuLayersManager.Index = 1;
            this.menuLayersManager.Text = "LayersManager";
            this.menuLayersManager.Click += new System.EventHandler(this.menuLayersManager_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 4;
            this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuManual,
            this.menuTutorial,
            this.menuItem17,
            this.mnuSendFeedBack,
            this.menuItem25,
            this.menuAboutModeler,
            this.menuItem2,
            this.menuItem15,
            this.menuAboutScenario,
            this.menuAboutTorviRo,
            this.menuItem18,
            this.menuWWWLinks});
            this.menuItem14.Text = "Help";
            // 
            // menuManual
            // 
            this.menuManual.Index = 0;
            this.menuManual.Text = "Table of contents";
            this.menuManual.Click += new System.EventHandler(this.menuManual_Click);
            // 
            // menuTutorial
            // 
            this.menuTutorial.Index = 1;
            this.menuTutorial.Text = "Tutorial";
            this.menuTutorial.Click += new System.EventHandler(this.menuTutorial_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 2;
            this.menuItem17.Text = "-";
            // 
            // mnuSendFeedBack
            // 
            this.mnuSendFeedBack.Index = 3;
            this.mnuSendFeedBack.Text = "Send a FeedBack";
            this.mnuSendFeedBack.Click += new System.EventHandler(this.mnuSendFeedBack_Click);
            // 
            // menuItem25
            // 
            this.menuItem25.Index = 4;
            this.menuItem25.Text = "-";
            // 
            // menuAboutModeler
            // 
            this.menuAboutModeler.Index = 5;
            this.menuAboutModeler.Text = "About Scenario Modeler";
            this.menuAboutModeler.Click += new System.EventHandler(this.menuAboutModeler_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 6;
            this.menuItem2.Text = "FAQ on the Web";
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 7;
            this.menuItem15.Text = "-";
            // 
            // menuAboutScenario
            // 
            this.menuAboutScenario.Index = 8;
            this.menuAboutScenario.Text = "About Scenario";
            this.menuAboutScenario.Click += new System.EventHandler(this.menuAboutScenario_Click);
            // 
            // menuAboutTorviRo
            // 
            this.menuAboutTorviRo.Index = 9;
            this.menuAboutTorviRo.Text = "About TorviRo";
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 10;
            this.menuItem18.Text = "-";
            // 
            // menuWWWLinks
            // 
            this.menuWWWLinks.Index = 11;
            this.menuWWWLinks.Text = "WWW Links";
            this.menuWWWLinks.Click += new System.EventHandler(this.menuWWWLinks_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 5;
            this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuStencilInfosName,
            this.mnuWindowSettings,
            this.menuItem10,
            this.menuItem23});
            this.menuItem7.Text = "SuperUser";
            // 
            // menuStencilInfosName
            // 
            this.menuStencilInfosName.Index = 0;
            this.menuStencilInfosName.Text = "Stencil Infos - Name";
            this.menuStencilInfosName.Click += new System.EventHandler(this.menuStencilInfosName_Click);
            // 
            // mnuWindowSettings
            // 
            this.mnuWindowSettings.Index = 1;
            this.mnuWindowSettings.Text = "Window Settings";
            this.mnuWindowSettings.Click += new System.EventHandler(this.mnuWindowSettings_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 2;
            this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem16,
            this.menuItem19,
            this.menuItem20});
            this.menuItem10.Text = "EasterEgg";
            // 
            // menuItem16
            // 
            this.menuItem16.Index = 0;
            this.menuItem16.Text = "Crea Shape da codice";
            this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
            // 
            // menuItem19
            // 
            this.menuItem19.Index = 1;
            this.menuItem19.Text = "Crea Shape da codice per ogni Shape";
            this.menuItem19.Click += new System.EventHandler(this.menuItem19_Click);
            // 
            // menuItem20
            // 
            this.menuItem20.Index = 2;
            this.menuItem20.Text = "Invocare un comando Visio";
            this.menuItem20.Click += new System.EventHandler(this.menuItem20_Click);
            // 
            // menuItem23
            // 
            this.menuItem23.Index = 3;
            this.menuItem23.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuXSDEditor,
            this.menuXMLDB,
            this.menuXSDInference});
            this.menuItem23.Text = "XML";
            // 
            // mnuXSDEditor
            // 
            this.mnuXSDEditor.Index = 0;
            this.mnuXSDEditor.Text = "XSD Editor";
            this.mnuXSDEditor.Click += new System.EventHandler(this.mnuXSDEditor_Click);
            // 
            // menuXMLDB
            // 
            this.menuXMLDB.Index = 1;
            this.menuXMLDB.Text = "XML DB";
            this.menuXMLDB.Click += new System.EventHandler(this.menuXMLDB_Click);
            // 
            // menuXSDInference
            // 
            this.menuXSDInference.Index = 2;
            this.menuXSDInference.Text = "XSD Inference";
            this.menuXSDInference.Click += new System.EventHandler(this.menuXSDInference_Click);
            // 
            // shapeShortcutMenu
            // 
            this.shapeShortcutMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.shortcutMenu});
            // 
            // shortcutMenu
            // 
            this.shortcutMenu.Index = 0;
            this.shortcutMenu.Text = "Attachments";
            this.shortcutMenu.Click += new System.EventHandler(this.shortcutMenu_Click);
            // 
            // axDrawingControl1
            // 
            this.axDrawingControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axDrawingControl1.Enabled = true;
            this.axDrawingControl1.Location = new System.Drawing.Point(0, 0);
            this.axDrawingControl1.Name = "axDrawingControl1";
            this.axDrawingControl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDrawingControl1.OcxState")));
            this.axDrawingControl1.Size = new System.Drawing.Size(1112, 611);
            this.axDrawingControl1.TabIndex = 0;
            this.axDrawingControl1.MouseUpEvent += new AxMicrosoft.Office.Interop.VisOcx.EVisOcx_MouseUpEventHandler(this.axDrawingControl1_MouseUpEvent);
            this.axDrawingControl1.BeforeWindowClosed += new AxMicrosoft.Office.Interop.VisOcx.EVisOcx_BeforeWindowClosedEventHandler(this.axDrawingControl1_BeforeWindowClosed);
            this.axDrawingControl1.PageAdded += new AxMicrosoft.Office.Interop.VisOcx.EVisOcx_PageAddedEventHandler(this.axDrawingControl1_PageAdded);
            this.axDrawingControl1.BeforeShapeTextEdit += new AxMicrosoft.Office.Interop.VisOcx.EVisOcx_BeforeShapeTextEditEventHandler(this.axDrawingControl1_BeforeShapeTextEdit);
            this.axDrawingControl1.ShapeAdded += new AxMicrosoft.Office.Interop.VisOcx.EVisOcx_ShapeAddedEventHandler(this.axDrawingControl1_ShapeAdded);
            this.axDrawingControl1.BeforePageDelete += new AxMicrosoft.Office.Interop.VisOcx.EVisOcx_BeforePageDeleteEventHandler(this.axDrawingControl1_BeforePageDelete);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton3,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.toolStripButton4,
            this.toolStripPartecipants,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripSeparator2,
            this.toolStripButton7,
            this.toolStripSeparator3,
            this.toolStripButton8});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1112, 36);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Scenario.Modeler.Properties.Resources.toolStripButton1_Image;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(42, 33);
            this.toolStripButton1.Text = "Nuovo";
            this.toolStripButton1.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::Scenario.Modeler.Properties.Resources.apriToolStripMenuItem_Image;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(30, 33);
            this.toolStripButton3.Text = "Apri";
            this.toolStripButton3.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton3.ToolTipText = "Apri";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::Scenario.Modeler.Properties.Resources.toolStripButton2_Image;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(37, 33);
            this.toolStripButton2.Text = "Salva";
            this.toolStripButton2.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton2.ToolTipText = "Salva";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(41, 33);
            this.toolStripButton4.Text = "Eventi";
            this.toolStripButton4.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton4.ToolTipText = "Salva";
            // 
            // toolStripPartecipants
            // 
            this.toolStripPartecipants.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPartecipants.Name = "toolStripPartecipants";
            this.toolStripPartecipants.Size = new System.Drawing.Size(68, 33);
            this.toolStripPartecipants.Text = "Partecipanti";
            this.toolStripPartecipants.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripPartecipants.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripPartecipants.ToolTipText = "Salva";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(58, 33);
            this.toolStripButton5.Text = "DataType";
            this.toolStripButton5.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton5.ToolTipText = "Salva";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(63, 33);
            this.toolStripButton6.Text = "Application";
            this.toolStripButton6.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton6.ToolTipText = "Salva";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(58, 33);
            this.toolStripButton7.Text = "Convalida";
            this.toolStripButton7.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton7.ToolTipText = "Salva";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.creatToolStripMenuItem,
            this.eseguiToolStripMenuItem,
            this.apriToolStripMenuItem,
            this.restartToolStripMenuItem});
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(113, 33);
            this.toolStripButton8.Text = "Workflow Instance";
            this.toolStripButton8.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton8.ToolTipText = "Salva";
            // 
            // creatToolStripMenuItem
            // 
            this.creatToolStripMenuItem.Name = "creatToolStripMenuItem";
            this.creatToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.creatToolStripMenuItem.Text = "Crea";
            // 
            // eseguiToolStripMenuItem
            // 
            this.eseguiToolStripMenuItem.Name = "eseguiToolStripMenuItem";
            this.eseguiToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.eseguiToolStripMenuItem.Text = "Esegui";
            // 
            // apriToolStripMenuItem
            // 
            this.apriToolStripMenuItem.Name = "apriToolStripMenuItem";
            this.apriToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.apriToolStripMenuItem.Text = "Apri";
            // 
            // restartToolStripMenuItem
            // 
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.restartToolStripMenuItem.Text = "Restart";
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1112, 611);
            this.Controls.Add(this.axDrawingControl1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.Text = "Scenario Modeler";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.axDrawingControl1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Wraps sXML in a SolutionXML element named after sKey and stores it in the document under
        /// that key; for key Workflows and payload "&lt;W/&gt;" the stored text is "&lt;SolutionXML
        /// Name='Workflows'&gt;&lt;W/&gt;&lt;/SolutionXML&gt;". sKey is concatenated as is, so it
        /// must not contain a single quote or other characters that break the attribute.
        /// </summary>
        private void AddSolutionXML(Microsoft.Office.Interop.Visio.Document document,
            string sKey,
            string sXML)
        {
            string sSolution = "<SolutionXML Name='";
            sSolution += sKey;
            sSolution += "'>";
            sSolution += sXML;
            sSolution += "</SolutionXML>";
            document.set_SolutionXMLElement(sKey, sSolution);
        }
        /// <summary>
        /// Reverses AddSolutionXML: returns the inner XML of the element stored under sKey, or an
        /// empty string when the key is absent or anything fails, so callers treat an empty result
        /// as "no data".
        /// </summary>
        private string GetSolutionXML(Microsoft.Office.Interop.Visio.Document document,
            string sKey)
        {

            string sResult = string.Empty;

            // The outer try covers the calls into the Visio document, the inner one covers XML
            // parsing; both only write to debug output.
            try
            {
                // See if there's a SolutionXMLElement in this doc

                if (document.get_SolutionXMLElementExists(sKey))
                {
                    string sSolutionXML =
                        document.get_SolutionXMLElement(sKey);

                    //Load the SolutionXML Element to xmlDoc

                    try
                    {
                        XmlDocument xDoc = new XmlDocument();
                        // With no resolver, LoadXml does not fetch external DTDs or entities
                        // referenced by the stored text.
                        xDoc.XmlResolver = null;
                        xDoc.LoadXml(sSolutionXML);

                        XmlElement xelt = xDoc.DocumentElement;
                        // InnerXml drops the SolutionXML wrapper, giving back the payload as
                        // re-serialized by XmlDocument rather than the exact original string.
                        sResult = xelt.InnerXml;
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine("Exception: " +
                            ex.Message);
                        return sResult;
                    }

                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }

            return sResult;
        }

        /// <summary>
        /// Gathers the attributes of every attribute stack on every page into one flat list for the
        /// activity dialog; an attribute defined on two stacks appears twice. Any error is logged
        /// and then passed on to the caller.
        /// </summary>
        private XMLAttributes RetrieveAttributes()
        {
            XMLAttributes xmlAttributes = new XMLAttributes();
            try
            {
                Microsoft.Office.Interop.Visio.Shape shape;
                Microsoft.Office.Interop.Visio.Page page;
                // Walks all pages, so an activity on one page is offered attributes declared on
                // other pages too.
                for (int pageCounter = 1; pageCounter <= pagesInDocument.Count; pageCounter++)
                {

                    System.Console.WriteLine("carica albero");
                    page = pagesInDocument[pageCounter];
                    for (int i = 1; i <= page.Shapes.Count; i++)
                    {
                        shape = page.Shapes[i];
                        string shapeMasterName = Utility.GetMasterNameU(shape);


                        switch (shapeMasterName)
                        {
                            case Attribute_MASTER:
                                // componi l'XMLAttributes
                                if (shape.Data1 != null && shape.Data1 != string.Empty)
                                {
                                    // Each stack's list is parsed separately and its items copied
                                    // one by one into the combined list.
                                    XMLAttributes xmlAttributesFix = new XMLAttributes();
                                    xmlAttributesFix.Parse(shape.Data1);

                                    for (int j = 0; j < xmlAttributesFix.Count; j++)
                                    {                                        
                                        XMLAttribute xmlAttribute = (XMLAttribute)xmlAttributesFix[j];
                                        xmlAttributes.Add(xmlAttribute);
                                    }
                                }
                                break;
                            default: break;

                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                throw ex;
            }
            return xmlAttributes;
        }

		/// <summary>
		/// Both models are replaced with empty ones before the file is loaded, so nothing from the
		/// previous document survives, even when loading fails and the error message box is shown.
		/// </summary>
		private void OpenDocument(string sSrc)
		{
            xmlRoles = new XMLRoles();
            xmlWorkflows = new XMLWorkflows();

            // Assigning Src makes the control open the file; the document and pages are read from
            // the control afterwards.
            axDrawingControl1.Src=sSrc;

			try
			{
				auditDocument = axDrawingControl1.Document;
                // Stored for BuildModel and RetrieveAttributes, which iterate these pages.
                pagesInDocument = auditDocument.Pages;

                //Load model info

                string sSolution = GetSolutionXML(auditDocument, "Participants");
                // Participants are restored only when the document carries a Participants entry;
                // otherwise the empty model stays.
                if (sSolution != string.Empty)
                {
                    xmlRoles.Parse(sSolution);                      
                }

                sSolution = GetSolutionXML(auditDocument, "Workflows");
                if (sSolution != string.Empty)
                {
                    // Documents holding the multi-workflow Workflows entry restore every workflow
                    // from it.
                    xmlWorkflows.Parse(sSolution);
                }
                else
                {
                    // Check the old workflow definition single;
                    sSolution = GetSolutionXML(auditDocument, "Workflow");
                    // Without a Workflows entry, a single workflow is created from the older
                    // Workflow entry if there is one, and its name and the active page's name are
                    // made equal so BuildModel can pair them; an unnamed stored workflow is called
                    // "Pagina-1".
                    XMLWorkflow xmlWorkflow = new XMLWorkflow();
                    if (sSolution != string.Empty)
                    {                        
                        xmlWorkflow.Parse(sSolution);
                        if (xmlWorkflow.Name == string.Empty)
                        { xmlWorkflow.Name = "Pagina-1"; }
                        axDrawingControl1.Document.Application.ActivePage.Name = xmlWorkflow.Name;
                    }
                    else
                    {
                        // With no stored workflow at all, an empty one is registered under the
                        // active page's name, so the page is built rather than reported as not
                        // created.
                        xmlWorkflow.Name = axDrawingControl1.Document.Application.ActivePage.Name;
                    }
                    xmlWorkflows.Add(xmlWorkflow);
                }
                Utility.setUpVisioDrawing(axDrawingControl1);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Impossible to open document " + sSrc + "." + ex.Message);
            }
		}

        private void menuCreateModel_Click(object sender, EventArgs e)
        {

        }

        private void menuResources_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

		private void menuNew_Click(object sender, EventArgs e)
		{
		}

		private void mnuOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog fd = new OpenFileDialog();

			fd.Filter = "vsd files (*.vsd)|*.vsd";
			
			fd.FilterIndex = 1 ;

			fd.RestoreDirectory = true;
			
			if( fd.ShowDialog() == DialogResult.OK )
			{
				string strFileName = fd.FileName;                
                axDrawingControl1.Document.Saved = true; // cancel changes

                // The chosen file replaces the current drawing and both models are rebuilt from
                // its SolutionXML.
                OpenDocument(fd.FileName);

			}            
        }

		/// <summary>
		/// The models are written into the document before SaveAs so the saved file carries them;
		/// the target is the current Src, which is the last file opened or saved as, starting with
		/// blank.vsd.
		/// </summary>
		private void menuSave_Click(object sender, EventArgs e)
		{
            //Save infos
            AddSolutionXML(axDrawingControl1.Document, "Participants", xmlRoles.GetXML());            
            AddSolutionXML(axDrawingControl1.Document, "Workflows", xmlWorkflows.GetXML());

		    axDrawingControl1.Document.SaveAs(axDrawingControl1.Src);
		}

		private void mnuSaveAs_Click(object sender, EventArgs e)
		{
			SaveFileDialog fd = new SaveFileDialog();

            fd.Filter = "Scenario File (*.vsd)|*.vsd";

			fd.FilterIndex = 1 ;

			fd.RestoreDirectory = true;
			
			if( fd.ShowDialog() == DialogResult.OK )
			{
                AddSolutionXML(axDrawingControl1.Document, "Participants", xmlRoles.GetXML());
                AddSolutionXML(axDrawingControl1.Document, "Workflows", xmlWorkflows.GetXML());
				// Saving, pointing Src at the new file and reopening it makes the form work on the
				// new file and reload both models from what was just written.
				axDrawingControl1.Document.SaveAs(fd.FileName);
                axDrawingControl1.Src = fd.FileName;

                OpenDocument(fd.FileName);
			}

		}

        private void menuRecentFiles_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

		private void menuExit_Click(object sender, EventArgs e)
		{
			// Closing the form and then exiting the application ends the main form's message loop.
			Close();
			System.Windows.Forms.Application.Exit();
		}

        private void menuDataTypes_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

        private void menuApplications_Click(object sender, EventArgs e)
        {
            FormApplications frmApplications = new FormApplications();
            frmApplications.ShowDialog(this);
        }

        private void menuPartecipants_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current roles; when it exposes a non-null xmlRoles after
            // closing, that object becomes the form's participants model.
            Participants participants = new Participants(xmlRoles);
            participants.ShowDialog(this);
            if (participants.xmlRoles != null)
            {
                xmlRoles = participants.xmlRoles;
            }
        }

        private void menuManageCheck_Click(object sender, EventArgs e)
        {                                 
            Forms.XSLTFilesManager filesManager = new Forms.XSLTFilesManager();
            filesManager.MainForm = this;
            filesManager.ShowDialog(this);
        }

        /// <summary>
        /// Runs each XSLT check listed in bin\Checks\checkslist.xml under the execution folder
        /// against every workflow. Only XML and I/O errors are caught, and they are logged to the
        /// console rather than shown.
        /// </summary>
        private void menuCheck_Click(object sender, EventArgs e)
        {
            string execution = Engine.FolderHelper.GetFolder(Scenario.WAPI.FolderHelper.FolderType.Execution);
            string bin_checks, checklist_file;
            XmlDocument checks;
            XmlNode checklist;
            int j;

            checks = new XmlDocument();
            checks.XmlResolver = null;

            try
            {
                bool bCheck = true;
                if (bCheck)
                {

                    //for each check open file .xslt
                    bin_checks = execution + "\\bin\\Checks";
                    // For example, if execution is C:\App, the list is read from
                    // C:\App\bin\Checks\checkslist.xml.
                    checklist_file = bin_checks + "\\checkslist.xml";
                    checks.Load(checklist_file);
                    // The list element, past any XML declaration or comment at the top of the file.
                    checklist = checks.DocumentElement;
                    // Rebuilds the workflows from the drawing first so the checks see the current
                    // diagram; the warnings it returns are not shown here.
                    BuildModel();
                    // One dialog per check per workflow: with three listed checks and two
                    // workflows the user sees six modal dialogs, one after another.
                    for (j = 0; j < checklist.ChildNodes.Count; j++)
                    {
                        Forms.XSLTCheck form = new Forms.XSLTCheck();
                        // The File attribute names the stylesheet without extension, e.g.
                        // File="StartEnd" loads bin\Checks\StartEnd.xslt.
                        form.XSLT = bin_checks + "\\" + checklist.ChildNodes[j].Attributes["File"].Value + ".xslt";

                        XMLWorkflow xmlWorkflow = null;
                        for (int i = 0; i < xmlWorkflows.Count; i++)
                        {
                            xmlWorkflow = (XMLWorkflow)xmlWorkflows[i];                           
                            // The same dialog object is reused for every workflow of a check, with
                            // only its XML input replaced before each ShowDialog.
                            form.XML = xmlWorkflow.GetXML();

                            form.ShowDialog(this);
                        }   
                    }
                }

            }
            catch (XmlException ex)
            {
                Console.WriteLine("Error reading checklist.xml [ {0} ]", ex.Message);
            }
            catch (IOException ex)
            {
                Console.WriteLine("Error reading checklist.xml [ {0} ]", ex.Message);
            }
        }

        private void menuTutorial_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

        private void menuManual_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

        private void menuAboutScenario_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

        private void menuAboutModeler_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

        private void menuWWWLinks_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

        /// <summary>
        /// Static logger shared by all instances; the constructor writes the first entry after
        /// configuring log4net.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MainForm));

    	/// <summary>
    	/// The main entry point for the application.
    	/// </summary>
    	[STAThread]

    	static void Main() 
		{
            // The workflow engine singleton is started and its data types loaded before any form
            // appears.
            Engine engine = Engine.Instance;
            engine.StartUp(string.Empty, false);
            Engine.DataTypesHelper.GetDataTypes();
            Engine.DataTypesHelper.GetDataTypes();

            // Login
            Forms.Login loginForm = new Forms.Login();            
            // Application.Run returns when the login form closes; only then does the main form get
            // its own message loop.
            System.Windows.Forms.Application.Run(loginForm); 

            System.Windows.Forms.Application.Run(new MainForm()); 
            
		}

        private void mnuRotateCanvas_Click(object sender, EventArgs e)
        {
            // The check mark tracks landscape printing: when unchecked, landscape is turned on and
            // the item becomes checked, and the reverse when checked.
            if (mnuRotateCanvas.Checked)
            {
                this.axDrawingControl1.Document.PrintLandscape = false;  //rotate canvas
            }
            else
            {
                this.axDrawingControl1.Document.PrintLandscape = true;

            }
            mnuRotateCanvas.Checked = !mnuRotateCanvas.Checked;
            Utility.setUpVisioDrawing(this.axDrawingControl1);
        }

        private void mnuOpenInstance_Click(object sender, EventArgs e)
        {

        }

        private void menuProcessProperties_Click(object sender, EventArgs e)
        {
            // Properties apply to the workflow of the active page, identified by the page's name.
            Microsoft.Office.Interop.Visio.Page activePage = this.axDrawingControl1.Document.Application.ActivePage;

            Scenario.Modeler.Forms.ProcessProperties processProperties = new Forms.ProcessProperties(activePage.Name,
                ref xmlWorkflows
                );
            processProperties.ShowDialog(this);
            // When the dialog returns a workflow, the page is renamed to its name so the
            // page–workflow name pairing that BuildModel relies on still holds.
            if (processProperties.xmlWorkflow != null)
            {
                activePage.Name = processProperties.xmlWorkflow.Name;
            }


        }

        #region Shape Dredging

        /// <summary>
        /// Exports every workflow as XML into a chosen folder, after rebuilding them from the
        /// drawing; any exception is shown in a message box and files already written stay on disk.
        /// </summary>
        private void mnuCreateTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog1.Description = "Select the directory that you want to use as the default.";
                folderBrowserDialog1.ShowNewFolderButton = true;

                // Show the FolderBrowserDialog.
                DialogResult dr = folderBrowserDialog1.ShowDialog();
                string path;

                if (dr == DialogResult.OK)
                {
                    // Pages without a matching workflow are listed; answering No cancels the
                    // export, Yes exports the workflows that exist.
                    string sWarnings = this.BuildModel();
                    if (sWarnings != string.Empty)
                    {                        
                        if (MessageBox.Show(this, 
                        sWarnings, 
                        "Warnings", 
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Exclamation)
                        == System.Windows.Forms.DialogResult.No) {
                            return;
                        }
                    }
                    path = folderBrowserDialog1.SelectedPath;
                    XMLWorkflow xmlWorkflow = null;
                    for (int i = 0; i < xmlWorkflows.Count; i++)
                    {
                        xmlWorkflow = (XMLWorkflow)xmlWorkflows[i];
                        // One file per workflow named after it, e.g. folder C:\Out and workflow
                        // Main give C:\Out\Main.xml; File.CreateText overwrites an existing file
                        // of that name.
                        string sFile = path + "\\" + xmlWorkflow.Name + ".xml";
                        StreamWriter sw = File.CreateText(sFile);
                        sw.Write(xmlWorkflow.GetXML());
                        sw.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("not build file: " + ex.Message);
            }
        }

        private void mnuStartTemplate_Click(object sender, EventArgs e)
        {
            FormStartProcess formStartProcess = new FormStartProcess();
            formStartProcess.ShowDialog(this);
        }
        #endregion

        private void mnuPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreview preview = new PrintPreview();
            preview.PreviewDrawing(axDrawingControl1.Document);
            preview.ShowDialog();

        }

        private void menuSaveasWebPage_Click(object sender, EventArgs e)
        {
            SaveAsWebApi.SaveDocAsWebPage(axDrawingControl1.Document,
          -1, -1, // Size of image (defaults to page size)
          Path.Combine(Path.GetTempPath(), "prova"), // Fully qualified path and file name prefix
          15);
        }

        private void menuStencilInfosName_Click(object sender, EventArgs e)
        {
            AnchorBarForm anc = new AnchorBarForm();
            // The anchor form is given the Visio application of the control's window before being
            // anchored to it.
            anc.ParentVisioApplication = this.axDrawingControl1.Window.Application;

            AnchorBars anchor = new AnchorBars();
            anchor.Anchor(this.axDrawingControl1.Window.Application, anc);

        }

        private void mnuWindowSettings_Click(object sender, EventArgs e)
        {

            VisioWindows winVisio = new VisioWindows();

            winVisio.DrawingControl = this.axDrawingControl1;
            winVisio.Show();
        }

        #region Easter Egg
        private void menuItem16_Click(object sender, EventArgs e)
        {
            // Uses the first page of the document, index 1, whatever page is active.
            Microsoft.Office.Interop.Visio.Page page = this.pagesInDocument[1];
            Utility.CreateTextOnlyShape(page, "Warning", "prova");
        }
        
        private void menuItem19_Click(object sender, EventArgs e)
        {
            //for every shape create new shape over
            Microsoft.Office.Interop.Visio.Page page = this.axDrawingControl1.Document.Application.ActivePage;


            Microsoft.Office.Interop.Visio.Shape shape;
            // The copies drawn below are all placed on a new layer named Execution1 on the active
            // page.
            Microsoft.Office.Interop.Visio.Layer layer = page.Layers.Add("Execution1");
           
            // Count is read again on every pass, so rectangles added inside the loop are visited
            // as well and go through the same switch.
            for (int i = 1; i <= page.Shapes.Count; i++)
            {
                shape = page.Shapes[i];

                Console.WriteLine(shape.NameU);

                string sMasterNameU = Utility.GetMasterNameU(shape);

                switch (sMasterNameU)
                {
                    case Gateway_MASTER:
                    case Activity_MASTER:
                    case COLLAPSED_SUBPROCESS_MASTER:
                    case Flow_MASTER:
                    case Attribute_MASTER:
                    case End_MASTER:
                        double bottom;
                        double left;
                        double right;
                        double top;

                        // The shape's extents come back in page units; the copy keeps left, bottom
                        // and right but lowers the top by 1, so a shape spanning bottom 3 to top
                        // 4.5 gives a rectangle from 3 to 3.5.
                        shape.BoundingBox((short)Microsoft.Office.Interop.Visio.VisBoundingBoxArgs.visBBoxExtents, out left, out bottom, out right, out top);
                        Microsoft.Office.Interop.Visio.Shape shapeNew;

                        shapeNew=page.DrawRectangle(left, bottom, right, top-1);
                        shapeNew.Name="Prova";
                        shapeNew.LineStyle="Normal";
                        shapeNew.FillStyle="Normal";

                        // The copy's text is the original text with "Prova" in front, e.g.
                        // "Approve" becomes "ProvaApprove".
                        shapeNew.Text = "Prova"+shape.Text;
                        
                        layer.Add(shapeNew, 0);
                        
                        break;
                    default: break;

                }
            }
        }
        private void menuLayersManager_Click(object sender, EventArgs e)
        {
            LayersManager layersManager = new LayersManager();
            layersManager.Pages = this.axDrawingControl1.Document.Pages;
            
            AnchorBars anchor = new AnchorBars();
            anchor.Anchor(this.axDrawingControl1.Window.Application, layersManager);
        }
        
        private void menuItem20_Click(object sender, EventArgs e)
        {
            //-----------------------------
            // Retrieve the OCX's ole object
            //-----------------------------

            OleCommandTarget.IOleCommandTarget oleCommandTarget =
                (OleCommandTarget.IOleCommandTarget)axDrawingControl1.GetOcx();

            //-----------------------------
            // Execute outstanding requests
            //-----------------------------
            try
            {
                Guid cmdGroupGuid = new Guid("{0x00021A20, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}}");
                oleCommandTarget.Exec(ref cmdGroupGuid, (uint)1001, (uint)0,
                null, null);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion Easter Egg

        #region Call DataEdit
        private void mnuXSDEditor_Click(object sender, EventArgs e)
        {
            xmlSchemaEditor.SchemaEditor schemaEditor = new xmlSchemaEditor.SchemaEditor();            
            
            schemaEditor.Show();
        }

        private void menuXMLDB_Click(object sender, EventArgs e)
        {
            xmlDbEditor.Form1 xmlDB = new xmlDbEditor.Form1();
            xmlDB.Show();
        }


        #endregion

        #region Inference
        private void menuXSDInference_Click(object sender, EventArgs e)
        {
          Scenario.Modeler.XSD.XSDInference xsd = new Scenario.Modeler.XSD.XSDInference();
          xsd.Show();
          
         }

        #endregion

        /// <summary>
        /// add new page for PCM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNewPCM_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Visio.Page newPage;
            // Adding the page raises PageAdded, which registers an empty workflow under the new
            // page's name.
            newPage = this.axDrawingControl1.Document.Pages.Add();
             
        }

        /// <summary>
        /// add new page for BPMN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuNewBP_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Visio.Page newPage;
            // Same as the PCM handler: the new page gets its workflow through the PageAdded event,
            // not here.
            newPage = this.axDrawingControl1.Document.Pages.Add();
        }

        private void mnuSendFeedBack_Click(object sender, EventArgs e)
        {
            MessageBox.Show("TODO");
        }

        /// <summary>
        /// Returns the first candidate name not used by any workflow: the name itself, then name_2,
        /// name_3 and so on; with "Order" and "Order_2" taken the result is "Order_3". The suffix 1
        /// is never written.
        /// </summary>
        string GetPageName(string sWorkflowName)
        {
            XMLWorkflow xmlPresent=null;
            string sWorkflowNew=sWorkflowName;
            int suffix=1;
           
            while (true)
            {
                if (suffix > 1)
                {
                    sWorkflowNew = sWorkflowName + "_" + suffix; 
                }
                xmlPresent = xmlWorkflows.GetWorkflowByName(sWorkflowNew);
                if (xmlPresent==null) break;
               
                suffix++;
            }

            return sWorkflowNew;
        }
        

        void LoadWorkflowInCanvas(XMLWorkflow xmlWorkflow)
        {
            // The flag is raised only around Pages.Add, so that axDrawingControl1_PageAdded does
            // not register an extra empty workflow for this page. The workflow passed in is added
            // instead, under the page's name.
            bNotApplyAddEvent = true;
            Microsoft.Office.Interop.Visio.Page newPage = this.axDrawingControl1.Document.Pages.Add();
            bNotApplyAddEvent = false;
            // The workflow takes the page's unique name, so loading the same workflow twice gives
            // pages and workflows Order and Order_2.
            newPage.Name = GetPageName(xmlWorkflow.Name);
            xmlWorkflow.Name = newPage.Name;
            xmlWorkflows.Add(xmlWorkflow);
            XMLActivity xmlActivity=null;
            Microsoft.Office.Interop.Visio.Shape shape=null;
            // Activities are laid out in a serpentine: shapes on the first row sit at x 0.5, 2.5,
            // 4.5, 6.5, 8.5 with y 7; the next x would be 10.5, so the row turns at x 7, y 6, and
            // runs leftwards through 5, 3, 1 before turning back at x 0.5, y 5.
            double eje_x=0.5;
            double eje_y=7;
            double deltaX=1;
            double deltaY=0.5;
            for (int i=0; i<xmlWorkflow.XMLActivities.Count; i++)
            {
                xmlActivity = (XMLActivity)xmlWorkflow.XMLActivities[i];
                // Every entry in XMLActivities is drawn with the Activity master and no connectors
                // are drawn, so the workflow's transitions do not appear on the page.
                shape = Utility.CreateTextOnlyShape(newPage, Activity_MASTER, xmlActivity.Name, eje_x, eje_y, deltaX, deltaY);
                // Storing the activity XML in Data1 lets BuildModel parse the same activity back
                // from the shape.
                shape.Data1 = xmlActivity.GetXML();
                eje_x += deltaX+deltaX;
                if (eje_x > 10)
                {
                    eje_x = 7;
                    deltaX = -1;
                    eje_y--;
                }
                if (eje_x < 1)
                {
                    eje_x = 0.5;
                    eje_y--;
                    deltaX = 1;
                }
            }
            // A single attribute stack at (1, 10) carries the workflow's attributes so BuildModel
            // and RetrieveAttributes can find them.
            shape = Utility.CreateTextOnlyShape(newPage, Attribute_MASTER, "Attributes", 1, 10, 1, 1);
            shape.Data1 = xmlWorkflow.XMLAttributes.GetXML();
        }
        private void menuInstanceOpen_Click(object sender, EventArgs e)
        {
            Scenario.Modeler.Forms.ProcessesList listForm = new Scenario.Modeler.Forms.ProcessesList();
            listForm.ShowDialog();
            // Only a non-null workflow chosen in the list is loaded, on a new page.
            if (listForm.XMLWorkflow != null)
            {
                LoadWorkflowInCanvas(listForm.XMLWorkflow);
            }
        }

        private void menuInstanceRestart_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Visio.Page activePage = this.axDrawingControl1.Document.Application.ActivePage;

            Scenario.Modeler.Forms.ProcessInstanceManager processProperties = new Forms.ProcessInstanceManager(activePage.Name,
                ref xmlWorkflows
                );
            processProperties.ShowDialog(this);
            // When the dialog returns a workflow it is loaded onto a new page with a unique name,
            // leaving the active page's workflow as it was.
            if (processProperties.xmlWorkflow != null)
            {
                LoadWorkflowInCanvas(processProperties.xmlWorkflow);
            }
        }

        private void axDrawingControl1_BeforePageDelete(object sender, AxMicrosoft.Office.Interop.VisOcx.EVisOcx_BeforePageDeleteEvent e)
        {
            // Drops the workflow named after the page being deleted, keeping one workflow per
            // page.
            xmlWorkflows.RemoveProcess(e.page.Name);           
        }

        private void axDrawingControl1_PageAdded(object sender, AxMicrosoft.Office.Interop.VisOcx.EVisOcx_PageAddedEvent e)
        {
           // Skipped while LoadWorkflowInCanvas adds a page; otherwise each new page gets an empty
           // workflow with the page's name.
           if (!this.bNotApplyAddEvent)
            {
                
            XMLWorkflow wf = new XMLWorkflow();
            wf.Name = e.page.Name;
            xmlWorkflows.Add(wf);
            }


        }
        /// <summary>
        /// Raised only around Pages.Add in LoadWorkflowInCanvas.
        /// </summary>
        private bool bNotApplyAddEvent = false;

        private void axDrawingControl1_ShapeAdded(object sender, AxMicrosoft.Office.Interop.VisOcx.EVisOcx_ShapeAddedEvent e)
        {
            //ShapeControl
            try
            {
                // Dropped shapes open their dialog with bFromStencil true; any error only goes to
                // debug output, so a failing dialog leaves the shape on the page.
                OpenShapeForm(e.shape, true);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        private void axDrawingControl1_BeforeWindowClosed(object sender, AxMicrosoft.Office.Interop.VisOcx.EVisOcx_BeforeWindowClosedEvent e)
        {
            // Clears the references to the closing document so BuildModel and RetrieveAttributes
            // no longer reach its pages.
            pagesInDocument = null;
            auditDocument = null;
        }

        private void axDrawingControl1_BeforeShapeTextEdit(object sender, AxMicrosoft.Office.Interop.VisOcx.EVisOcx_BeforeShapeTextEditEvent e)
        {
            // Text editing passes false, so connectors get their dialogs here rather than when
            // dropped.
            OpenShapeForm(e.shape, false);
        }

        /// <summary>
        /// Returns false when the dialog left Data1 empty. Both callers, the shape-added and
        /// text-edit handlers, ignore the result.
        /// </summary>
        bool OpenShapeForm(Microsoft.Office.Interop.Visio.Shape shape, bool bFromStencil)
        {
            // Masters with no case below leave the shape untouched and return true.
            bool bResult = true;
            string sMasterNameU = Utility.GetMasterNameU(shape);
            switch (sMasterNameU)
            {
                case Start_MASTER:
                    // Start and End shapes get fixed activity XML without a dialog, written again
                    // on every drop or text edit and replacing whatever Data1 held.
                    XMLActivity xmlActivity = new XMLActivity();
                    xmlActivity.SetToStart();
                    shape.Data1 = xmlActivity.GetXML();
                    break;
                case End_MASTER:
                    XMLActivity xmlActivity2 = new XMLActivity();
                    xmlActivity2.SetToEnd();
                    shape.Data1 = xmlActivity2.GetXML();
                    break;


                //TEXT is not anymore relevant
                case "Text box (single-line)":
                case "Text box (multi-line)":
                case "Combo box":
                    break;
                case Gateway_MASTER:
                case Activity_MASTER:
               
                case GatewayOR_MASTER:
                case GatewayAND_MASTER:
                case GatewayXOR_MASTER:
                case GatewayEvent_MASTER:
                case GatewayComplex:
                case COLLAPSED_SUBPROCESS_MASTER:
                   
                    // The dialog works on the shape directly and gets the roles by ref, so it may
                    // replace xmlRoles; it is offered the attributes of every attribute stack in
                    // the document, gathered again each time.
                    FormActivity activityForm = new FormActivity(shape, ref xmlRoles);

                    activityForm.XMLAttributes = RetrieveAttributes();
                    
                    activityForm.ShowDialog(this);

                    bResult = shape.Data1 != "";
                    break;

                case Flow_MASTER:
                    // A connector just dropped has no endpoints yet, so its dialog opens only on
                    // text edit.
                    if (!bFromStencil)
                    {
                        FormTransition transitionForm = new FormTransition(shape);

                        transitionForm.ShowDialog(this);

                        bResult = shape.Data1 != "";
                    }
                    else bResult = true;
                    break;
                case MessageFlow_MASTER:
                    if (!bFromStencil)
                    {
                        Scenario.Modeler.Forms.BPMN.MessageFlow messageForm = new Scenario.Modeler.Forms.BPMN.MessageFlow(shape);

                        messageForm.ShowDialog(this);

                        bResult = shape.Data1 != "";
                    }
                    else bResult = true;
                    break;
                case Attribute_MASTER:
                    // The attribute dialog edits the stack's Data1, which BuildModel later passes
                    // to the page's workflow.
                    FormAttributes formAttributes = new FormAttributes(shape);
                    formAttributes.ShowDialog(this);
                    bResult = shape.Data1 != "";
                    break;
                case "Blank form":
                    Microsoft.Office.Interop.Visio.Page newPage;
                    // Dropping this shape adds a new page, which PageAdded registers as an empty
                    // workflow; the dropped shape itself stays where it is.
                    newPage = this.axDrawingControl1.Document.Pages.Add();
                   
                    break;

            }
            return bResult;
        }

        #region Mouse
        private void axDrawingControl1_MouseUpEvent(object sender, AxMicrosoft.Office.Interop.VisOcx.EVisOcx_MouseUpEvent e)
        {
            if (e.button == 2 && ((e.keyButtonState & 8) == 0)) // the right mouse button was pressed, 8 is the control key 
            {

                // Null means the click was not over a shape; shapes without a master are ignored
                // as well.
                Microsoft.Office.Interop.Visio.Shape shape = Utility.GetClickedShape(this.axDrawingControl1, e.x, e.y);


                if (shape != null && shape.Master != null)
                {

                    // Only these masters get the custom menu; gateway variants, message flows and
                    // collapsed sub-processes keep Visio's own menu, as does any right-click with
                    // Ctrl held.
                    if (
                       shape.Master.NameU == Start_MASTER ||
                       shape.Master.NameU == End_MASTER ||
                       shape.Master.NameU == Intermediate_MASTER ||
                       shape.Master.NameU == Activity_MASTER ||
                       shape.Master.NameU == Gateway_MASTER ||
                       shape.Master.NameU == Flow_MASTER ||
                       shape.Master.NameU == Attribute_MASTER

                       )
                    {

                        e.cancelDefault = true; // cancel the default context menu
                        // The shape travels in the menu's Tag because the Click handler receives
                        // only the menu item.
                        shapeShortcutMenu.Tag = shape;
                        // The click position from the drawing control is converted to a point in
                        // this form's coordinates for Show.
                        shapeShortcutMenu.Show(this, Utility.MapVisioToWindows(this.axDrawingControl1, e.x, e.y));

                    }
                }
            }
        }

        private void shortcutMenu_Click(object sender, EventArgs e)
        {
            MenuItem Sender = (MenuItem)sender;
            ContextMenu menu = (ContextMenu)Sender.Parent;
            // The shape is read back from the Tag of the parent context menu, set by the mouse-up
            // handler just before the menu was shown.
            Microsoft.Office.Interop.Visio.Shape shape = (Microsoft.Office.Interop.Visio.Shape)(menu.Tag);
            MessageBox.Show("Hai selezionato" + shape.Text);


        }
        #endregion Mouse

        private void menuConfiguration_Click(object sender, EventArgs e)
        {
           

        }

        #endregion Methods
    }
}
