/*
 * Drives the modeler's main window on the engine folder of the modeler fixture. The one-time
 * set-up runs the program's entry point once, answering its login and main window as they appear.
 * Each test then gets a fresh MainForm and temporary folder, and the tear-down disposes every open
 * form. Tests reach private handlers by name through Ui.Click and Call, load drawings written by
 * Model and Shape, and answer dialogs with Ui.WhenShown. When one kind of dialog opens more than
 * once, they use Answering instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using NUnit.Framework;
using Microsoft.Office.Interop.Visio;
using AxMicrosoft.Office.Interop.VisOcx;
using Scenario.Modeler;
using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;
using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;

namespace Scenario.Tests.Modeler
{
	using Engine = Scenario.WorkflowEngine.Engine;
	using Application = System.Windows.Forms.Application;

	public class MainFormTests
	{
		MainForm main;
		/// <summary>
		/// sRefused and sShown are filled once by the entry-point run in Start and read by the
		/// first test; sDir is each test's temporary folder.
		/// </summary>
		string sDir, sRefused, sShown;

		// The program starts as the user starts it (its Main, the entry assembly of this domain from then on): the
		// login refuses an unknown name and accepts a known one, then the main window opens.
		[OneTimeSetUp]
		public void Start()
		{
			// The login first gets an unknown name and keeps its refusal text, then gets a known
			// user, which lets the program go on.
			Ui.WhenShown("Login", f =>
			{
				Ui.Get<TextBox>(f, "txtUser").Text = "nobody";
				Ui.Click(f, "btnOK_Click");
				sRefused = Ui.Get<Label>(f, "lblMessage").Text;
				Ui.Get<TextBox>(f, "txtUser").Text = "alice";
				Ui.Click(f, "btnOK_Click");
			});
			// The main window's state is packed into one string: source file, page count, first
			// docked stencil, workflow count and top-level menu count. The window is then closed.
			Ui.WhenShown("MainForm", f =>
			{
				AxDrawingControl drawing = Ui.Get<AxDrawingControl>(f, "axDrawingControl1");
				Array stencils;
				drawing.Window.DockedStencils(out stencils);
				sShown = drawing.Src + " " + drawing.Document.Pages.Count + " " + stencils.GetValue(0) + " " + ((MainForm)f).xmlWorkflows.Count + " " + f.Menu.MenuItems.Count;
				f.Close();
			});
			AppDomain.CurrentDomain.ExecuteAssemblyByName(typeof(MainForm).Assembly.FullName);
		}

		[SetUp]
		public void Create()
		{
			// A new MainForm starts with a single page and the workflow Page-1, which the tests
			// below rely on.
			main = new MainForm();
			sDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(sDir);
		}

		[TearDown]
		public void Remove()
		{
			// Forms are disposed from a copied list, since disposing removes them from OpenForms
			// while it is being read.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				form.Dispose();
			main.Dispose();
			Directory.Delete(sDir, true);
		}

		AxDrawingControl Drawing { get { return Ui.Get<AxDrawingControl>(main, "axDrawingControl1"); } }

		string[] Workflows()
		{
			return main.xmlWorkflows.Cast<XMLWorkflow>().Select(w => w.Name).ToArray();
		}

		object Call(string sMethod, params object[] args)
		{
			// Invokes a private instance method of the main form, such as an event handler or
			// OpenDocument.
			return typeof(MainForm).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, args);
		}

		// Answers every form of that type shown while act runs.
		static void Answering(string sType, Action<Form> answer, Action act)
		{
			// Idle also fires in the loops of modal dialogs, so a dialog shown during act is
			// answered. A dialog that stays open is answered again on each idle, which the answer
			// must tolerate, and the handler is removed even if act throws.
			EventHandler idle = (o, e) =>
			{
				foreach (Form form in Ui.Shown(sType))
					answer(form);
			};
			Application.Idle += idle;
			try { act(); }
			finally { Application.Idle -= idle; }
		}

		// Goes to the file's folder in the open file dialog, writes in its file box and presses its Open/Save button. Mono's
		// dialog opens in the folder it last used, and its Open/Save button refuses a folder that no longer exists.
		static void Choose(Form dialogForm, string sFile)
		{
			// The dialog form's owner field holds the FileDialog, and its file view, file box and
			// Open/Save button are private fields reached by reflection.
			object dialog = Ui.Get<CommonDialog>(dialogForm, "owner");
			BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
			object view = typeof(FileDialog).GetField("mwfFileView", any).GetValue(dialog);
			view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(sFile) });
			((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", any).GetValue(dialog)).Text = sFile;
			((Button)typeof(FileDialog).GetField("openSaveButton", any).GetValue(dialog)).PerformClick();
		}

		// Double-clicking a shape opens its dialog as the drawing control's text edit does.
		void DoubleClick(Shape shape)
		{
			// The handler gets the drawing control and a text-edit event built for the shape.
			Call("axDrawingControl1_BeforeShapeTextEdit", Drawing, new EVisOcx_BeforeShapeTextEditEvent(shape));
		}

		// A copy of the blank drawing, opened: Save writes there.
		string OpenCopy()
		{
			// The copy takes the same name that Model writes, so a test uses one or the other.
			string sFile = Path.Combine(sDir, "model.vsd");
			File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "blank.vsd"), sFile);
			Call("OpenDocument", sFile);
			return sFile;
		}

		// The texts that Check shows, one dialog a check and a workflow.
		string[] Checked()
		{
			System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
			// Every XSLTCheck dialog shown during the Check menu is read and closed, so an empty
			// array means no dialog opened.
			Answering("XSLTCheck", f => { shown.Add(Ui.Get<Label>(f, "lblError").Text); f.Close(); }, () => Ui.Click(main, "menuCheck_Click"));
			return shown.ToArray();
		}

		string Model(params XElement[] pages)
		{
			// Writes an XML drawing that OpenDocument then loads. It holds the BPMN stencil, a
			// Workflows solution listing only Page-1, the masters used (one-dimensional for names
			// ending in Flow) and the given pages.
			string sFile = Path.Combine(sDir, "model.vsd");
			string[] masters = { "Start", "End", "Activity", "Flow", "Message Flow", "3D stack top" };
			new XElement("Drawing", new XElement("Stencil", new XAttribute("Name", "BPMN.vss")),
				new XElement("Solution", new XAttribute("Name", "Workflows"), "<SolutionXML Name='Workflows'><Workflows><Workflow Name=\"Page-1\"/></Workflows></SolutionXML>"),
				masters.Select((m, i) => new XElement("Master", new XAttribute("ID", i + 1), new XAttribute("Name", m), new XAttribute("OneD", m.EndsWith("Flow")))),
				pages).Save(sFile);
			return sFile;
		}

		static XElement Shape(int id, string sMaster, string sData1, int from = 0, int to = 0)
		{
			// A nonzero from or to makes the shape a one-dimensional connector glued between those
			// shape ids; the null attributes are skipped by XElement.
			return new XElement("Shape", new XAttribute("ID", id), new XAttribute("Name", sMaster + id), new XAttribute("Master", sMaster), new XAttribute("Data1", sData1),
				new XAttribute("OneD", from > 0), from > 0 ? new XAttribute("BeginTo", from) : null, to > 0 ? new XAttribute("EndTo", to) : null);
		}

		[Test]
		public void StartRefusesAnUnknownUserThenShowsTheBlankDrawing()
		{
			// The drawing is blank.vsd with one page and BPMN.vss docked, and the form has one
			// workflow and six top-level menus.
			Assert.That(sRefused, Is.EqualTo("Unknown user nobody."));
			Assert.That(sShown, Is.EqualTo(Path.Combine(TestContext.CurrentContext.TestDirectory, "blank.vsd") + " 1 BPMN.vss 1 6"));
		}

		[Test]
		public void SaveAndSaveAsKeepTheRolesAndTheWorkflows()
		{
			string sFile = OpenCopy(), sCopy = Path.Combine(sDir, "copy.vsd");
			// A role and a second page are added, saved, reopened and must both survive. Save As
			// then moves the drawing to the new file and must keep them again.
			Ui.Get<XMLRoles>(main, "xmlRoles").Add(new XMLRole("R1", "Clerk"));
			Ui.Click(main, "menuNewBP_Click");
			Ui.Click(main, "menuSave_Click");
			Call("OpenDocument", sFile);
			Assert.That(Workflows(), Is.EqualTo(new[] { "Page-1", "Page-2" }));
			Assert.That(Ui.Get<XMLRoles>(main, "xmlRoles").Count, Is.EqualTo(1));

			Ui.WhenShown("DialogForm", f => Choose(f, sCopy));
			Ui.Click(main, "mnuSaveAs_Click");
			Assert.That(Drawing.Src, Is.EqualTo(sCopy));
			Assert.That(Workflows(), Is.EqualTo(new[] { "Page-1", "Page-2" }));
			Assert.That(Ui.Get<XMLRoles>(main, "xmlRoles").Count, Is.EqualTo(1));
		}

		[Test]
		public void NewPageRegistersAWorkflowAndDeletingThePageDropsIt()
		{
			Ui.Click(main, "menuNewBP_Click");
			Assert.That(Workflows(), Is.EqualTo(new[] { "Page-1", "Page-2" }));
			// Deleting the page straight in the drawing, not through a menu, must still drop its
			// workflow.
			Drawing.Document.Pages["Page-2"].Delete(0);
			Assert.That(Workflows(), Is.EqualTo(new[] { "Page-1" }));
		}

		[Test]
		public void BuildModelReadsTheShapesOfEachPage()
		{
			// Page-1 holds start, activity and end shapes, two flows, a message flow and an
			// attribute shape. Page-2 has no entry in the solution's workflows.
			Call("OpenDocument", Model(new XElement("Page", new XAttribute("Name", "Page-1"),
				Shape(1, "Start", ""), Shape(2, "Activity", "<Activity Name=\"Approve\" Type=\"API\"/>"), Shape(3, "End", ""),
				Shape(4, "Flow", "", 1, 2), Shape(5, "Flow", "<Transition Value=\"YES\"/>", 2, 3), Shape(6, "Message Flow", "", 2, 3),
				Shape(7, "3D stack top", "<Attributes><Attribute Name=\"Customer\">ACME</Attribute></Attributes>")),
				new XElement("Page", new XAttribute("Name", "Page-2"))));
			// BuildModel returns its problems as text, and Page-2 gives the only line.
			Assert.That(main.BuildModel(), Is.EqualTo("Page-2 not created.\n"));
			XMLWorkflow workflow = main.xmlWorkflows.GetWorkflowByName("Page-1");
			// The empty Start and End shapes still give activities named Start and End. Flows
			// become transitions between the activities they are glued to, taking YES from the
			// flow's Data1, and the message flow becomes a message.
			Assert.That(workflow.XMLActivities.Cast<XMLActivity>().Select(a => a.Name), Is.EqualTo(new[] { "Start", "Approve", "End" }));
			Assert.That(workflow.XMLTransitions.Cast<XMLTransition>().Select(t => t.From + ">" + t.To + t.Value), Is.EqualTo(new[] { "Start>Approve", "Approve>EndYES" }));
			XMLMessage message = (XMLMessage)workflow.XMLMessages[0];
			Assert.That(message.From + ">" + message.To, Is.EqualTo("Approve>End"));
			Assert.That(workflow.XMLAttributes.Get("Customer").Value, Is.EqualTo("ACME"));
		}

		[Test]
		public void DoubleClickOnAFlowShowsAndSavesItsGluedActivities()
		{
			Call("OpenDocument", Model(new XElement("Page", new XAttribute("Name", "Page-1"), Shape(1, "Activity", "<Activity Name=\"A\" Type=\"API\"/>"),
				Shape(2, "Activity", "<Activity Name=\"B\" Type=\"API\"/>"), Shape(3, "Flow", "", 1, 2))));
			// The third shape is the flow glued from A to B.
			Shape flow = Drawing.Document.Pages[1].Shapes[3];
			string sShown = null;
			Ui.WhenShown("FormTransition", f =>
			{
				sShown = Ui.Get<Label>(f, "lblFrom").Text + " " + Ui.Get<Label>(f, "lblTo").Text;
				Ui.Get<TextBox>(f, "txtValue").Text = "YES";
				Ui.Click(f, "btnSave_Click");
			});
			// The dialog shows the glued ends, and saving writes them with the typed value into
			// the flow's Data1.
			DoubleClick(flow);
			Assert.That(sShown, Is.EqualTo("From: A To: B"));
			XMLTransition transition = new XMLTransition();
			transition.Parse(flow.Data1);
			Assert.That(transition.From + ">" + transition.To + transition.Value, Is.EqualTo("A>BYES"));
		}

		[Test]
		public void CreateTemplateWritesOneFilePerWorkflow()
		{
			Ui.Click(main, "menuNewBP_Click");
			// The folder is preset on the browser, so its dialog only needs its OK button pressed.
			Ui.Get<FolderBrowserDialog>(main, "folderBrowserDialog1").SelectedPath = sDir;
			Ui.WhenShown("DialogForm", f => Ui.Get<Button>(Ui.Get<CommonDialog>(f, "owner"), "okButton").PerformClick());
			Ui.Click(main, "mnuCreateTemplate_Click");
			Assert.That(Directory.GetFiles(sDir).Select(Path.GetFileName).OrderBy(s => s), Is.EqualTo(new[] { "Page-1.xml", "Page-2.xml" }));
			XMLWorkflow workflow = new XMLWorkflow();
			workflow.Parse(File.ReadAllText(Path.Combine(sDir, "Page-2.xml")));
			Assert.That(workflow.Name, Is.EqualTo("Page-2"));
		}

		[Test]
		public void CheckRunsTheShippedCheckOnEachWorkflow()
		{
			// The shipped checks are copied over any left by other tests, so the outcome does not
			// depend on test order.
			string sChecks = Path.Combine(EngineFolder.Home, "bin", "Checks");
			Directory.CreateDirectory(sChecks);
			foreach (string sFile in Directory.GetFiles(Path.Combine(TestContext.CurrentContext.TestDirectory, "wapi", "bin", "Checks")))
				File.Copy(sFile, Path.Combine(sChecks, Path.GetFileName(sFile)), true);
			// The blank drawing's single workflow has no Start activity, and the shipped check
			// reports that as its only message.
			Assert.That(Checked(), Is.EqualTo(new[] { "Workflow Page-1: no Start activity." }));
		}

		[Test]
		public void ManageCheckAddsACheckThatCheckRunsAndRemovesIt()
		{
			Directory.CreateDirectory(Path.Combine(EngineFolder.Home, "bin", "Checks"));
			// An empty check list is written first, so only the check added below runs.
			File.WriteAllText(Path.Combine(EngineFolder.Home, "bin", "Checks", "checkslist.xml"), "<?xml version=\"1.0\"?><Checks/>");
			string sFile = Path.Combine(sDir, "Count.xslt");
			// A stylesheet that prints the number of Activity elements; the blank workflow has
			// none, so it shows 0.
			File.WriteAllText(sFile, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/>"
				+ "<xsl:template match=\"/\">Activities: <xsl:value-of select=\"count(//Activity)\"/></xsl:template></xsl:stylesheet>");
			// The file dialog's answer is queued inside the manager's handler, before Add opens
			// the dialog.
			Ui.WhenShown("XSLTFilesManager", f =>
			{
				Ui.WhenShown("DialogForm", d => Choose(d, sFile));
				Ui.Click(f, "btnAdd_Click");
				f.Close();
			});
			Ui.Click(main, "menuManageCheck_Click");
			Assert.That(Checked(), Is.EqualTo(new[] { "Activities: 0" }));

			Ui.WhenShown("XSLTFilesManager", f =>
			{
				// Removing the only check leaves Check with no dialog to show.
				Ui.Get<ListBox>(f, "lstChecks").SelectedIndex = 0;
				Ui.Click(f, "btnRemove_Click");
				f.Close();
			});
			Ui.Click(main, "menuManageCheck_Click");
			Assert.That(Checked(), Is.Empty);
		}

		[Test]
		public void PartecipantsKeepsARoleAndItsUserThroughSaveAndReopen()
		{
			string sFile = OpenCopy();
			Ui.WhenShown("Participants", f =>
			{
				// A role R1 with the known user checked is added, saved with the drawing and read
				// back from the participants list after reopening.
				Ui.Get<TextBox>(f, "txtKey").Text = "R1";
				Ui.Get<TextBox>(f, "txtName").Text = "Clerk";
				CheckedListBox users = Ui.Get<CheckedListBox>(f, "clbUsers");
				users.SetItemChecked(users.Items.IndexOf("alice"), true);
				Ui.Click(f, "btnAdd_Click");
				Ui.Click(f, "btnSave_Click");
			});
			Ui.Click(main, "menuPartecipants_Click");
			Ui.Click(main, "menuSave_Click");
			Call("OpenDocument", sFile);
			string[] row = null;
			Ui.WhenShown("Participants", f =>
			{
				row = Ui.Get<ListView>(f, "listRoles").Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
				f.Close();
			});
			Ui.Click(main, "menuPartecipants_Click");
			// The row's columns are key, name, an empty third column and the user.
			Assert.That(row, Is.EqualTo(new[] { "R1", "Clerk", "", "alice" }));
		}

		[Test]
		public void SaveAsWebPageWritesThePagesAndTheirShapesTexts()
		{
			// The web page is expected at a fixed name in the temp folder, and the old file is
			// deleted so the read sees this run's output.
			string sFile = Path.Combine(Path.GetTempPath(), "prova");
			File.Delete(sFile);
			Utility.CreateTextOnlyShape(Drawing.Document.Pages[1], "Start", "Go", 1, 1, 1, 1);
			Ui.Click(main, "menuNewBP_Click");
			Ui.Click(main, "menuSaveasWebPage_Click");
			// Each page gives a heading, and each shape text gives a list item.
			Assert.That(File.ReadAllText(sFile), Does.Contain("<h2>Page-1</h2>").And.Contain("<li>Go</li>").And.Contain("<h2>Page-2</h2>"));
		}

		[Test]
		public void PrintPreviewShowsAnImageAPage()
		{
			Ui.Click(main, "menuNewBP_Click");
			int iImages = 0;
			// One picture holding an image is expected per page: the first page and the one just
			// added.
			Ui.WhenShown("PrintPreview", f => { iImages = Ui.Get<FlowLayoutPanel>(f, "pnlPages").Controls.OfType<PictureBox>().Count(p => p.Image != null); f.Close(); });
			Ui.Click(main, "mnuPrintPreview_Click");
			Assert.That(iImages, Is.EqualTo(2));
		}

		[Test]
		public void RotateCanvasTurnsTheDrawingToLandscapeAndBack()
		{
			Ui.Click(main, "mnuRotateCanvas_Click");
			Assert.That(Drawing.Document.PrintLandscape, Is.True);
			Ui.Click(main, "mnuRotateCanvas_Click");
			Assert.That(Drawing.Document.PrintLandscape, Is.False);
		}

		[Test]
		public void DoubleClickOnAMessageFlowSavesItsEnds()
		{
			// The message flow's Data1 has only From; the dialog shows it, and saving adds the
			// typed To.
			Call("OpenDocument", Model(new XElement("Page", new XAttribute("Name", "Page-1"), Shape(1, "Message Flow", "<Message From=\"Approve\" To=\"\"/>"))));
			Shape flow = Drawing.Document.Pages[1].Shapes[1];
			string sShown = null;
			Ui.WhenShown("MessageFlow", f =>
			{
				sShown = Ui.Get<TextBox>(f, "txtFrom").Text;
				Ui.Get<TextBox>(f, "txtTo").Text = "Customer";
				Ui.Click(f, "btnSave_Click");
			});
			DoubleClick(flow);
			Assert.That(sShown, Is.EqualTo("Approve"));
			XMLMessage message = new XMLMessage();
			message.Parse(flow.Data1);
			Assert.That(message.From + ">" + message.To, Is.EqualTo("Approve>Customer"));
		}

		[Test]
		public void DoubleClickOnAnAttributeShapeEditsItsList()
		{
			Call("OpenDocument", Model(new XElement("Page", new XAttribute("Name", "Page-1"), Shape(1, "3D stack top", ""))));
			Shape attributes = Drawing.Document.Pages[1].Shapes[1];
			int iAdded = 0;
			Ui.WhenShown("FormAttributes", f =>
			{
				// Each Add opens an attribute dialog. Tag marks a dialog already answered, since
				// idle can fire again while it is still open.
				Answering("FormAttribute", a =>
				{
					if (a.Tag != null)
						return;
					a.Tag = a;
					Ui.Get<TextBox>(a, "txtName").Text = "Name" + ++iAdded;
					Ui.Get<TextBox>(a, "txtValue").Text = "v" + iAdded;
					Ui.Click(a, "btnSave_Click");
				}, () => { Ui.Click(f, "btnAdd_Click"); Ui.Click(f, "btnAdd_Click"); });
				// Removing the first of the two added attributes leaves only Name2, written back
				// as the shape's Data1.
				Ui.Get<ListView>(f, "listAttributes").Items[0].Selected = true;
				Ui.Click(f, "btnRemove_Click");
				Ui.Click(f, "btnSave_Click");
			});
			DoubleClick(attributes);
			Assert.That(attributes.Data1, Is.EqualTo("<Attributes><Attribute Name=\"Name2\">v2</Attribute></Attributes>"));
		}

		[Test]
		public void OpenInstanceDrawsTheInstanceOnANewPageWithItsOwnWorkflow()
		{
			// The page is renamed Order first, and an engine instance of Order is started for
			// loading.
			Ui.WhenShown("ProcessProperties", f => { Ui.Get<TextBox>(f, "txtName").Text = "Order"; Ui.Click(f, "btnOK_Click"); });
			Ui.Click(main, "menuProcessProperties_Click");
			string sId = Engine.ProcessHelper.StartWorkflow("Order", null, true);
			Ui.WhenShown("ProcessesList", f =>
			{
				Ui.Get<RadioButton>(f, "optOneProcess").Checked = true;
				Ui.Get<TextBox>(f, "txtID").Text = sId;
				Ui.Click(f, "btnLoad_Click");
			});
			// Drawing the instance can show activity and attribute dialogs, and each one is closed
			// as it appears.
			Answering("FormActivity", f => f.Close(), () => Answering("FormAttributes", f => f.Close(), () => Ui.Click(main, "menuInstanceOpen_Click")));
			Page page = Drawing.Document.Pages["Order_2"];
			Assert.That(page.Shapes.Cast<Shape>().Select(s => s.Text), Is.EqualTo(new[] { "Start", "Approve", "End", "Attributes" }));

			Ui.Get<FolderBrowserDialog>(main, "folderBrowserDialog1").SelectedPath = sDir;
			Ui.WhenShown("DialogForm", f => Ui.Get<Button>(Ui.Get<CommonDialog>(f, "owner"), "okButton").PerformClick());
			// The template export writes both pages. The template page's file has no process id,
			// and the instance page keeps the engine's id.
			Answering("MessageBoxForm", f => f.Close(), () => Ui.Click(main, "mnuCreateTemplate_Click"));
			XMLWorkflow template = new XMLWorkflow(), instance = new XMLWorkflow();
			template.Parse(File.ReadAllText(Path.Combine(sDir, "Order.xml")));
			instance.Parse(File.ReadAllText(Path.Combine(sDir, "Order_2.xml")));
			Assert.That(template.ProcessId, Is.Empty);
			Assert.That(instance.ProcessId, Is.EqualTo(sId));
		}

		[Test]
		public void ProcessPropertiesRenamesThePageAndItsWorkflow()
		{
			Ui.WhenShown("ProcessProperties", f =>
			{
				// The properties dialog renames the first page and its workflow and sets the
				// workflow's description.
				Ui.Get<TextBox>(f, "txtName").Text = "Billing";
				Ui.Get<TextBox>(f, "txtDescription").Text = "Bills";
				Ui.Click(f, "btnOK_Click");
			});
			Ui.Click(main, "menuProcessProperties_Click");
			Assert.That(Drawing.Document.Pages[1].Name, Is.EqualTo("Billing"));
			Assert.That(main.xmlWorkflows.GetWorkflowByName("Billing").Description, Is.EqualTo("Bills"));
		}

		[Test]
		public void RightClickOnAShapeOffersItsMenu()
		{
			main.Show();
			Shape shape = Utility.CreateTextOnlyShape(Drawing.Document.Pages[1], "Start", "Go", 1, 1, 1, 1);
			// A mouse-up over the shape just made.
			EVisOcx_MouseUpEvent click = new EVisOcx_MouseUpEvent(2, 2, 1.5, 1.5, false);
			ContextMenu menu = Ui.Get<ContextMenu>(main, "shapeShortcutMenu");
			// The menu's own loop idles too: the menu is dismissed from there.
			EventHandler dismiss = null;
			dismiss = (o, e) =>
			{
				// Idles before the menu has a tracker are skipped. The first idle with one removes
				// this handler and deactivates the tracker, which closes the menu so the call
				// below returns.
				object tracker = Ui.Get<object>(menu, "tracker");
				if (tracker == null)
					return;
				Application.Idle -= dismiss;
				tracker.GetType().GetMethod("Deactivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tracker, null);
			};
			Application.Idle += dismiss;
			Call("axDrawingControl1_MouseUpEvent", Drawing, click);
			// Over a shape with a master, the handler cancels the control's default menu and
			// stores the shape in the menu's Tag for its items.
			Assert.That(click.cancelDefault, Is.True);
			Assert.That(menu.Tag, Is.SameAs(shape));
			string sShown = null;
			Ui.WhenShown("MessageBoxForm", f => { sShown = Ui.Get<string>(f, "msgbox_text"); f.Close(); });
			// The first item reports the stored shape's text in a message box.
			Call("shortcutMenu_Click", menu.MenuItems[0], EventArgs.Empty);
			Assert.That(sShown, Is.EqualTo("Hai selezionatoGo"));
			// A drawn shape has no master: it keeps the default menu.
			Drawing.Document.Pages[1].DrawRectangle(3, 3, 4, 4);
			click = new EVisOcx_MouseUpEvent(2, 2, 3.5, 3.5, false);
			Call("axDrawingControl1_MouseUpEvent", Drawing, click);
			Assert.That(click.cancelDefault, Is.False);
		}

		[Test]
		public void SuperUserItemsOpenTheirWindowsAndTools()
		{
			main.Show();
			// Each super-user item opens its window. The anchor bar lists stencil masters with
			// their ids, and one item drops a Warning shape with the text prova.
			Ui.Click(main, "menuStencilInfosName_Click");
			Ui.Click(main, "mnuWindowSettings_Click");
			Ui.Click(main, "mnuXSDEditor_Click");
			Ui.Click(main, "menuXMLDB_Click");
			Ui.Click(main, "menuXSDInference_Click");
			Ui.Click(main, "menuItem16_Click");
			Assert.That(Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name),
				Is.SupersetOf(new[] { "AnchorBarForm", "VisioWindows", "SchemaEditor", "Form1", "XSDInference" }));
			ListViewItem row = Ui.Get<ListView>(Application.OpenForms["AnchorBarForm"], "myListView").Items[3];
			Assert.That(row.Text + "/" + row.SubItems[1].Text + "/" + row.Tag, Is.EqualTo("BPMN.vss/Activity/4"));
			Assert.That(Drawing.Document.Pages[1].Shapes.Cast<Shape>().Select(s => s.Master.NameU + s.Text), Is.EqualTo(new[] { "Warningprova" }));
		}

		[Test]
		public void XSDInferenceSavesASchemaThatTheFileMeets()
		{
			string sXml = Path.Combine(sDir, "order.xml"), sXsd = Path.Combine(sDir, "order.xsd");
			// The saved schema must validate this document, because a schema-validating XmlReader
			// with no event handler throws on the first error.
			File.WriteAllText(sXml, "<Order Id=\"7\"><Item>Pen</Item><Item>Ink</Item></Order>");
			Ui.Click(main, "menuXSDInference_Click");
			Form inference = Application.OpenForms["XSDInference"];
			Ui.WhenShown("DialogForm", f => Choose(f, sXml));
			Ui.Click(inference, "btnOpen_Click");
			Ui.WhenShown("DialogForm", f => Choose(f, sXsd));
			Ui.Click(inference, "btnSave_Click");
			System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings { ValidationType = System.Xml.ValidationType.Schema };
			settings.Schemas.Add(null, sXsd);
			using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(sXml, settings))
				while (reader.Read()) ;
			Assert.That(File.ReadAllText(sXsd), Does.Contain("name=\"Order\""));
		}

		[Test]
		public void EasterEggSendsAVisioCommandToTheControl()
		{
			main.Show();
			// menuItem20_Click must run on the shown form without throwing.
			Assert.DoesNotThrow(() => Ui.Click(main, "menuItem20_Click"));
		}

		[Test]
		public void EasterEggShapesGoOnALayerThatTheLayersManagerDeletes()
		{
			main.Show();
			Utility.CreateTextOnlyShape(Drawing.Document.Pages[1], "End", "End", 1, 1, 1, 1);
			// The item adds a shape with the text ProvaEnd beside the existing End, on a layer the
			// manager lists as Execution1. Deleting that layer deletes the shape too.
			Ui.Click(main, "menuItem19_Click");
			Assert.That(Drawing.Document.Pages[1].Shapes.Cast<Shape>().Select(s => s.Text), Is.EqualTo(new[] { "End", "ProvaEnd" }));
			Ui.Click(main, "menuLayersManager_Click");
			Form manager = Application.OpenForms["LayersManager"];
			TreeView tree = Ui.Get<TreeView>(manager, "tvLayers");
			Assert.That(tree.Nodes[0].Nodes[0].Text, Is.EqualTo("Execution1"));
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Ui.Click(manager, "btnDelete_Click");
			Assert.That(tree.Nodes[0].Nodes.Count, Is.EqualTo(0));
			Assert.That(Drawing.Document.Pages[1].Shapes.Cast<Shape>().Select(s => s.Text), Is.EqualTo(new[] { "End" }));
		}
	}
}
