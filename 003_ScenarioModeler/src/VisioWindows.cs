/*
 * Shows and edits which windows of a Visio drawing control are visible, using one check box per
 * kind of window. On load, the form walks the direct child windows of DrawingControl.Window,
 * classifies each with WindowCase and copies its Visible state into the matching check box.
 * ApplySettings walks the same collection and writes the check boxes back. OK applies and closes,
 * Apply applies and keeps the form open, and Cancel closes without writing anything. A separate
 * text box, check box and button show or hide one window chosen by its position in the collection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Visio;

namespace Scenario.Modeler
{
	/// <summary>
	/// Descrizione di riepilogo per VisioWindows.
	/// </summary>
	public class VisioWindows : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Each of these check boxes stands for one case returned by WindowCase. A box whose kind
		/// of window is not in the collection keeps its unchecked default at load and has no effect
		/// when settings are applied.
		/// </summary>
		private System.Windows.Forms.CheckBox checkAnchorBarAddon;
		private System.Windows.Forms.CheckBox checkSheet;
		private System.Windows.Forms.CheckBox checkPageWin;
		private System.Windows.Forms.CheckBox checkPageGroupWin;
		private System.Windows.Forms.CheckBox checkMasterWin;
		private System.Windows.Forms.CheckBox checkMasterGroupWin;
		private System.Windows.Forms.CheckBox checkInvalWinID;
		private System.Windows.Forms.CheckBox checkIcon;
		private System.Windows.Forms.CheckBox checkDrawingAddon;
		private System.Windows.Forms.CheckBox checkDrawing;
		private System.Windows.Forms.CheckBox checkDockedStencilBuiltIn;
		private System.Windows.Forms.CheckBox checkDockedStencilAddon;
		private System.Windows.Forms.CheckBox checkApplication;
		private System.Windows.Forms.CheckBox checkAnchorBarBuiltIn;
		private System.Windows.Forms.CheckBox checkWinIDPanZoom;
		private System.Windows.Forms.CheckBox checkWinIDMasterExplorer;
		private System.Windows.Forms.CheckBox checkWinIDDrawingExplorer;
		private System.Windows.Forms.CheckBox checkWinIDCustProp;
		private System.Windows.Forms.CheckBox checkStencilAddon;
		private System.Windows.Forms.CheckBox checkWinIDStencilExplorer;
		private System.Windows.Forms.CheckBox checkWinIDSizePos;
		private System.Windows.Forms.CheckBox checkWinIDShapeSearch;
		private System.Windows.Forms.Button btnApply;
		/// <summary>
		/// Holds the position, counted from 1, of the window that button1_Click changes; for
		/// example, "1" selects the first window of the collection.
		/// </summary>
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.CheckBox checkWinIDFormulaTracing;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// The Visible value that button1_Click writes to the window chosen in textBox1.
		/// </summary>
		private System.Windows.Forms.CheckBox check;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Must be assigned before the form loads, because VisioWindows_Load and ApplySettings
		/// dereference it without a null check.
		/// </summary>
		public AxMicrosoft.Office.Interop.VisOcx.AxDrawingControl DrawingControl = null;

		public VisioWindows()
		{
			//
			// Necessario per il supporto di Progettazione Windows Form
			//
			InitializeComponent();
		}

		/// <summary>
		/// Cleanup delle risorse in uso.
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

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto di Progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.checkAnchorBarAddon = new System.Windows.Forms.CheckBox();
			this.checkSheet = new System.Windows.Forms.CheckBox();
			this.checkPageWin = new System.Windows.Forms.CheckBox();
			this.checkPageGroupWin = new System.Windows.Forms.CheckBox();
			this.checkMasterWin = new System.Windows.Forms.CheckBox();
			this.checkMasterGroupWin = new System.Windows.Forms.CheckBox();
			this.checkInvalWinID = new System.Windows.Forms.CheckBox();
			this.checkIcon = new System.Windows.Forms.CheckBox();
			this.checkDrawingAddon = new System.Windows.Forms.CheckBox();
			this.checkDrawing = new System.Windows.Forms.CheckBox();
			this.checkDockedStencilBuiltIn = new System.Windows.Forms.CheckBox();
			this.checkDockedStencilAddon = new System.Windows.Forms.CheckBox();
			this.checkApplication = new System.Windows.Forms.CheckBox();
			this.checkAnchorBarBuiltIn = new System.Windows.Forms.CheckBox();
			this.checkWinIDPanZoom = new System.Windows.Forms.CheckBox();
			this.checkWinIDMasterExplorer = new System.Windows.Forms.CheckBox();
			this.checkWinIDDrawingExplorer = new System.Windows.Forms.CheckBox();
			this.checkWinIDCustProp = new System.Windows.Forms.CheckBox();
			this.checkStencilAddon = new System.Windows.Forms.CheckBox();
			this.checkWinIDStencilExplorer = new System.Windows.Forms.CheckBox();
			this.checkWinIDSizePos = new System.Windows.Forms.CheckBox();
			this.checkWinIDShapeSearch = new System.Windows.Forms.CheckBox();
			this.btnApply = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.checkWinIDFormulaTracing = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.check = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(112, 432);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(296, 432);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// checkAnchorBarAddon
			// 
			this.checkAnchorBarAddon.Location = new System.Drawing.Point(16, 24);
			this.checkAnchorBarAddon.Name = "checkAnchorBarAddon";
			this.checkAnchorBarAddon.Size = new System.Drawing.Size(136, 24);
			this.checkAnchorBarAddon.TabIndex = 2;
			this.checkAnchorBarAddon.Text = "AnchorBarAddon";
			// 
			// checkSheet
			// 
			this.checkSheet.Location = new System.Drawing.Point(232, 88);
			this.checkSheet.Name = "checkSheet";
			this.checkSheet.TabIndex = 3;
			this.checkSheet.Text = "Sheet";
			// 
			// checkPageWin
			// 
			this.checkPageWin.Location = new System.Drawing.Point(232, 56);
			this.checkPageWin.Name = "checkPageWin";
			this.checkPageWin.Size = new System.Drawing.Size(136, 24);
			this.checkPageWin.TabIndex = 4;
			this.checkPageWin.Text = "PageWin";
			// 
			// checkPageGroupWin
			// 
			this.checkPageGroupWin.Location = new System.Drawing.Point(232, 24);
			this.checkPageGroupWin.Name = "checkPageGroupWin";
			this.checkPageGroupWin.Size = new System.Drawing.Size(152, 24);
			this.checkPageGroupWin.TabIndex = 5;
			this.checkPageGroupWin.Text = "PageGroupWin";
			// 
			// checkMasterWin
			// 
			this.checkMasterWin.Location = new System.Drawing.Point(16, 344);
			this.checkMasterWin.Name = "checkMasterWin";
			this.checkMasterWin.Size = new System.Drawing.Size(136, 24);
			this.checkMasterWin.TabIndex = 6;
			this.checkMasterWin.Text = "MasterWin";
			// 
			// checkMasterGroupWin
			// 
			this.checkMasterGroupWin.Location = new System.Drawing.Point(16, 312);
			this.checkMasterGroupWin.Name = "checkMasterGroupWin";
			this.checkMasterGroupWin.Size = new System.Drawing.Size(144, 24);
			this.checkMasterGroupWin.TabIndex = 7;
			this.checkMasterGroupWin.Text = "MasterGroupWin";
			// 
			// checkInvalWinID
			// 
			this.checkInvalWinID.Location = new System.Drawing.Point(16, 280);
			this.checkInvalWinID.Name = "checkInvalWinID";
			this.checkInvalWinID.TabIndex = 8;
			this.checkInvalWinID.Text = "InvalWinID";
			// 
			// checkIcon
			// 
			this.checkIcon.Location = new System.Drawing.Point(16, 248);
			this.checkIcon.Name = "checkIcon";
			this.checkIcon.TabIndex = 9;
			this.checkIcon.Text = "Icon";
			// 
			// checkDrawingAddon
			// 
			this.checkDrawingAddon.Location = new System.Drawing.Point(16, 216);
			this.checkDrawingAddon.Name = "checkDrawingAddon";
			this.checkDrawingAddon.Size = new System.Drawing.Size(136, 24);
			this.checkDrawingAddon.TabIndex = 10;
			this.checkDrawingAddon.Text = "DrawingAddon";
			// 
			// checkDrawing
			// 
			this.checkDrawing.Location = new System.Drawing.Point(16, 184);
			this.checkDrawing.Name = "checkDrawing";
			this.checkDrawing.TabIndex = 11;
			this.checkDrawing.Text = "Drawing";
			// 
			// checkDockedStencilBuiltIn
			// 
			this.checkDockedStencilBuiltIn.Location = new System.Drawing.Point(16, 152);
			this.checkDockedStencilBuiltIn.Name = "checkDockedStencilBuiltIn";
			this.checkDockedStencilBuiltIn.Size = new System.Drawing.Size(160, 24);
			this.checkDockedStencilBuiltIn.TabIndex = 12;
			this.checkDockedStencilBuiltIn.Text = "DockedStencilBuiltIn";
			// 
			// checkDockedStencilAddon
			// 
			this.checkDockedStencilAddon.Location = new System.Drawing.Point(16, 120);
			this.checkDockedStencilAddon.Name = "checkDockedStencilAddon";
			this.checkDockedStencilAddon.Size = new System.Drawing.Size(160, 24);
			this.checkDockedStencilAddon.TabIndex = 13;
			this.checkDockedStencilAddon.Text = "DockedStencilAddon";
			// 
			// checkApplication
			// 
			this.checkApplication.Location = new System.Drawing.Point(16, 88);
			this.checkApplication.Name = "checkApplication";
			this.checkApplication.Size = new System.Drawing.Size(152, 24);
			this.checkApplication.TabIndex = 14;
			this.checkApplication.Text = "checkApplication";
			// 
			// checkAnchorBarBuiltIn
			// 
			this.checkAnchorBarBuiltIn.Location = new System.Drawing.Point(16, 56);
			this.checkAnchorBarBuiltIn.Name = "checkAnchorBarBuiltIn";
			this.checkAnchorBarBuiltIn.Size = new System.Drawing.Size(136, 24);
			this.checkAnchorBarBuiltIn.TabIndex = 15;
			this.checkAnchorBarBuiltIn.Text = "AnchorBarBuiltIn";
			// 
			// checkWinIDPanZoom
			// 
			this.checkWinIDPanZoom.Location = new System.Drawing.Point(232, 248);
			this.checkWinIDPanZoom.Name = "checkWinIDPanZoom";
			this.checkWinIDPanZoom.Size = new System.Drawing.Size(160, 24);
			this.checkWinIDPanZoom.TabIndex = 16;
			this.checkWinIDPanZoom.Text = "WinIDPanZoom";
			// 
			// checkWinIDMasterExplorer
			// 
			this.checkWinIDMasterExplorer.Location = new System.Drawing.Point(232, 216);
			this.checkWinIDMasterExplorer.Name = "checkWinIDMasterExplorer";
			this.checkWinIDMasterExplorer.Size = new System.Drawing.Size(160, 24);
			this.checkWinIDMasterExplorer.TabIndex = 17;
			this.checkWinIDMasterExplorer.Text = "WinIDMasterExplorer";
			// 
			// checkWinIDDrawingExplorer
			// 
			this.checkWinIDDrawingExplorer.Location = new System.Drawing.Point(232, 184);
			this.checkWinIDDrawingExplorer.Name = "checkWinIDDrawingExplorer";
			this.checkWinIDDrawingExplorer.Size = new System.Drawing.Size(216, 24);
			this.checkWinIDDrawingExplorer.TabIndex = 18;
			this.checkWinIDDrawingExplorer.Text = "WinIDDrawingExplorer";
			// 
			// checkWinIDCustProp
			// 
			this.checkWinIDCustProp.Location = new System.Drawing.Point(232, 152);
			this.checkWinIDCustProp.Name = "checkWinIDCustProp";
			this.checkWinIDCustProp.Size = new System.Drawing.Size(168, 24);
			this.checkWinIDCustProp.TabIndex = 19;
			this.checkWinIDCustProp.Text = "WinIDCustProp";
			// 
			// checkStencilAddon
			// 
			this.checkStencilAddon.Location = new System.Drawing.Point(232, 120);
			this.checkStencilAddon.Name = "checkStencilAddon";
			this.checkStencilAddon.TabIndex = 20;
			this.checkStencilAddon.Text = "StencilAddon";
			// 
			// checkWinIDStencilExplorer
			// 
			this.checkWinIDStencilExplorer.Location = new System.Drawing.Point(240, 312);
			this.checkWinIDStencilExplorer.Name = "checkWinIDStencilExplorer";
			this.checkWinIDStencilExplorer.Size = new System.Drawing.Size(168, 24);
			this.checkWinIDStencilExplorer.TabIndex = 21;
			this.checkWinIDStencilExplorer.Text = "WinIDStencilExplorer";
			// 
			// checkWinIDSizePos
			// 
			this.checkWinIDSizePos.Location = new System.Drawing.Point(232, 280);
			this.checkWinIDSizePos.Name = "checkWinIDSizePos";
			this.checkWinIDSizePos.Size = new System.Drawing.Size(192, 24);
			this.checkWinIDSizePos.TabIndex = 22;
			this.checkWinIDSizePos.Text = "WinIDSizePos";
			// 
			// checkWinIDShapeSearch
			// 
			this.checkWinIDShapeSearch.Location = new System.Drawing.Point(232, 344);
			this.checkWinIDShapeSearch.Name = "checkWinIDShapeSearch";
			this.checkWinIDShapeSearch.Size = new System.Drawing.Size(152, 24);
			this.checkWinIDShapeSearch.TabIndex = 23;
			this.checkWinIDShapeSearch.Text = "WinIDShapeSearch";
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(200, 432);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(80, 32);
			this.btnApply.TabIndex = 24;
			this.btnApply.Text = "Apply";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(440, 384);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(72, 22);
			this.textBox1.TabIndex = 25;
			this.textBox1.Text = "textBox1";
			// 
			// checkWinIDFormulaTracing
			// 
			this.checkWinIDFormulaTracing.Location = new System.Drawing.Point(232, 376);
			this.checkWinIDFormulaTracing.Name = "checkWinIDFormulaTracing";
			this.checkWinIDFormulaTracing.Size = new System.Drawing.Size(160, 24);
			this.checkWinIDFormulaTracing.TabIndex = 26;
			this.checkWinIDFormulaTracing.Text = "WinIDFormulaTracing";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(440, 424);
			this.button1.Name = "button1";
			this.button1.TabIndex = 27;
			this.button1.Text = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// check
			// 
			this.check.Location = new System.Drawing.Point(440, 360);
			this.check.Name = "check";
			this.check.TabIndex = 28;
			this.check.Text = "checkBox1";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(400, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 264);
			this.label1.TabIndex = 29;
			this.label1.Text = "una Window può essere contenuta all\'interno della windows di un\'altra Window";
			// 
			// VisioWindows
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(536, 480);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.check);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.checkWinIDFormulaTracing);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.checkWinIDShapeSearch);
			this.Controls.Add(this.checkWinIDSizePos);
			this.Controls.Add(this.checkWinIDStencilExplorer);
			this.Controls.Add(this.checkStencilAddon);
			this.Controls.Add(this.checkWinIDCustProp);
			this.Controls.Add(this.checkWinIDDrawingExplorer);
			this.Controls.Add(this.checkWinIDMasterExplorer);
			this.Controls.Add(this.checkWinIDPanZoom);
			this.Controls.Add(this.checkAnchorBarBuiltIn);
			this.Controls.Add(this.checkApplication);
			this.Controls.Add(this.checkDockedStencilAddon);
			this.Controls.Add(this.checkDockedStencilBuiltIn);
			this.Controls.Add(this.checkDrawing);
			this.Controls.Add(this.checkDrawingAddon);
			this.Controls.Add(this.checkIcon);
			this.Controls.Add(this.checkInvalWinID);
			this.Controls.Add(this.checkMasterGroupWin);
			this.Controls.Add(this.checkMasterWin);
			this.Controls.Add(this.checkPageGroupWin);
			this.Controls.Add(this.checkPageWin);
			this.Controls.Add(this.checkSheet);
			this.Controls.Add(this.checkAnchorBarAddon);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Name = "VisioWindows";
			this.Text = "VisioWindows";
			this.Load += new System.EventHandler(this.VisioWindows_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Writes the check boxes to the windows first, so closing keeps the user's choices.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ApplySettings();	
			Close();
		}

		/// <summary>
		/// Runs once when the form is shown, so the check boxes start from the control's current
		/// window state.
		/// </summary>
		private void VisioWindows_Load(object sender, System.EventArgs e)
		{
			// Visio collections are indexed from 1, so the loop runs from Count down to 1. Only
			// windows directly under DrawingControl.Window are visited; windows nested inside them
			// are not.
			for(int i=DrawingControl.Window.Windows.Count;i>0;i--)
			{
				Window vWin=DrawingControl.Window.Windows[i];
				int iWindowType=vWin.Type;
				int ID=vWin.ID;
				// Built-in anchored windows are matched by their ID and all others by their Type,
				// so the same switch serves both groups of windows.
				switch(WindowCase(iWindowType,ID))
				{
					case VisWinTypes.visAnchorBarAddon:
					{
						checkAnchorBarAddon.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visAnchorBarBuiltIn:
					{
						checkAnchorBarBuiltIn.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visApplication:
					{
						checkApplication.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visDockedStencilAddon:
					{
						checkDockedStencilAddon.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visDockedStencilBuiltIn:
					{
						checkDockedStencilBuiltIn.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visDrawing:
					{
						checkDrawing.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visDrawingAddon:
					{
						checkDrawingAddon.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visIcon:
					{
						checkIcon.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visInvalWinID:
					{
						checkInvalWinID.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visMasterGroupWin:
					{
						checkMasterGroupWin.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visMasterWin:
					{
						checkMasterWin.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visPageGroupWin:
					{
						checkPageGroupWin.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visPageWin:
					{
						checkPageWin.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visSheet:
					{
						checkSheet.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visStencilAddon:
					{
						checkStencilAddon.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visWinIDCustProp:
					{
						checkWinIDCustProp.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visWinIDDrawingExplorer:
					{
						checkWinIDDrawingExplorer.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visWinIDPanZoom:
					{
						checkWinIDPanZoom.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visWinIDSizePos:
					{
						checkWinIDSizePos.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visWinIDShapeSearch:
					{
						checkWinIDShapeSearch.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visWinIDMasterExplorer:
					{
						checkWinIDMasterExplorer.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visWinIDStencilExplorer:
					{
						checkWinIDStencilExplorer.Checked=vWin.Visible;
						break;
					}
					case VisWinTypes.visWinIDFormulaTracing:
					{
						checkWinIDFormulaTracing.Checked=vWin.Visible;
						break;
					}
					// At load, a window that matches no case is made visible rather than left as
					// found.
					default:
					{
						vWin.Visible=true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// The case of a window in Load and ApplySettings: built-in anchored windows are told apart
		/// by their ID (the visWinID values), every other window by its Type.
		/// </summary>
		private static VisWinTypes WindowCase(int iWindowType,int ID)
		{
			// For example, a window of Type visAnchorBarBuiltIn whose ID equals visWinIDPanZoom
			// goes to the PanZoom case. If its ID is not a defined VisWinTypes value, it falls
			// back to its Type and lands on visAnchorBarBuiltIn.
			return (VisWinTypes)(iWindowType==(int)VisWinTypes.visAnchorBarBuiltIn&&Enum.IsDefined(typeof(VisWinTypes),ID)?ID:iWindowType);
		}

		/// <summary>
		/// Nothing writes the check boxes back here, so unapplied changes are dropped.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			ApplySettings();		
		}


		/// <summary>
		/// Looks up a window in a collection by using iWindowType as the index, and searches nested
		/// collections depth-first when the direct lookup throws. Returns null when windows is null
		/// or no level yields a window.
		/// </summary>
		private Window SearchInWindow(Windows windows,int iWindowType)
		{
			Window vWindow=null;
			if(windows!=null)
			{
				// Any exception from the indexer, not only a missing entry, sends the search into
				// the child windows.
				try{vWindow=windows[iWindowType];}catch
				{
					Window w=null;
					// Children are tried from the last to the first, and the first non-null result
					// from a child's own Windows collection is returned at once.
					for(int i=windows.Count;i>0;i--)
					{
						w=windows[i];
						vWindow=this.SearchInWindow(w.Windows,iWindowType);
						if(vWindow!=null)return vWindow;
					}
					return vWindow;
				}
			}
			return vWindow;
		}

		private void ApplySettings()
		{
			// Uses the same 1-based, reverse walk and the same classification as
			// VisioWindows_Load, so each check box reaches the windows it was filled from.
			for(int i=DrawingControl.Window.Windows.Count;i>0;i--)
			{
				Window vWin=DrawingControl.Window.Windows[i];
				int iWindowType=vWin.Type;
				int ID=vWin.ID;
				switch(WindowCase(iWindowType,ID))
				{
					case VisWinTypes.visAnchorBarAddon:
					{
						vWin.Visible=checkAnchorBarAddon.Checked;
						break;
					}
					case VisWinTypes.visAnchorBarBuiltIn:
					{
						vWin.Visible=checkAnchorBarBuiltIn.Checked;
						break;
					}
					case VisWinTypes.visApplication:
					{
						vWin.Visible=checkApplication.Checked;
						break;
					}
					case VisWinTypes.visDockedStencilAddon:
					{
						vWin.Visible=checkDockedStencilAddon.Checked;
						break;
					}
					case VisWinTypes.visDockedStencilBuiltIn:
					{
						vWin.Visible=checkDockedStencilBuiltIn.Checked;
						break;
					}
					case VisWinTypes.visDrawing:
					{
						vWin.Visible=checkDrawing.Checked;
						break;
					}
					case VisWinTypes.visDrawingAddon:
					{
						vWin.Visible=checkDrawingAddon.Checked;
						break;
					}
					case VisWinTypes.visIcon:
					{
						vWin.Visible=checkIcon.Checked;
						break;
					}
					case VisWinTypes.visInvalWinID:
					{
						vWin.Visible=checkInvalWinID.Checked;
						break;
					}
					case VisWinTypes.visMasterGroupWin:
					{
						vWin.Visible=checkMasterGroupWin.Checked;
						break;
					}
					case VisWinTypes.visMasterWin:
					{
						vWin.Visible=checkMasterWin.Checked;
						break;
					}
					case VisWinTypes.visPageGroupWin:
					{
						vWin.Visible=checkPageGroupWin.Checked;
						break;
					}
					case VisWinTypes.visPageWin:
					{
						vWin.Visible=checkPageWin.Checked;
						break;
					}
					case VisWinTypes.visSheet:
					{
						vWin.Visible=checkSheet.Checked;
						break;
					}
					case VisWinTypes.visStencilAddon:
					{
						vWin.Visible=checkStencilAddon.Checked;
						break;
					}
					case VisWinTypes.visWinIDCustProp:
					{
						vWin.Visible=checkWinIDCustProp.Checked;
						break;
					}
					case VisWinTypes.visWinIDDrawingExplorer:
					{
						vWin.Visible=checkWinIDDrawingExplorer.Checked;
						break;
					}
					case VisWinTypes.visWinIDPanZoom:
					{
						vWin.Visible=checkWinIDPanZoom.Checked;
						break;
					}
					case VisWinTypes.visWinIDSizePos:
					{
						vWin.Visible=checkWinIDSizePos.Checked;
						break;
					}
					case VisWinTypes.visWinIDShapeSearch:
					{
						vWin.Visible=checkWinIDShapeSearch.Checked;
						break;
					}
					case VisWinTypes.visWinIDMasterExplorer:
					{
						vWin.Visible=checkWinIDMasterExplorer.Checked;
						break;
					}
					case VisWinTypes.visWinIDStencilExplorer:
					{
						vWin.Visible=checkWinIDStencilExplorer.Checked;
						break;
					}
					case VisWinTypes.visWinIDFormulaTracing:
					{
						vWin.Visible=checkWinIDFormulaTracing.Checked;
						break;
					}
					// As at load, a window of no known case is forced visible regardless of any
					// check box.
					default:
					{
						vWin.Visible=true;
						break;
					}
				}

			}
		}

		/// <summary>
		/// Works on one window directly, outside the switch and the check-box mapping used by
		/// ApplySettings.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Window vWin=null;
			try
			{
				// int.Parse throws on text that is not a number, and the indexer can throw for a
				// position outside 1 to Count. Both are caught below and reported only as a
				// generic message.
				vWin=DrawingControl.Window.Windows[int.Parse(textBox1.Text)];
				vWin.Visible=check.Checked;
			}
			catch{MessageBox.Show("error");}
		}

	}
}
