/*
 * Fills a details list with one row per master of each stencil docked in the active Visio window,
 * and starts a copy drag of the master the user picks. The host must set ParentVisioApplication
 * before the form loads, because the Load handler reads it. Each row keeps the stencil document
 * name as its text and the master ID in Tag. The drag handler uses that pair to find the master
 * again through the application's Documents collection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Office.Interop.Visio;
using System.Diagnostics;

namespace Scenario.Modeler
{
	/// <summary>
	/// Lists the masters of the docked stencils and lets them be dragged.
	/// </summary>
	public class AnchorBarForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView myListView;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//Application to control
		//save it off
		Microsoft.Office.Interop.Visio.Application visioApplication=null;
		
		public AnchorBarForm()
		{
			//
			// Required for Windows Form Designer support
			//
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.myListView = new System.Windows.Forms.ListView();
			this.SuspendLayout();

			this.myListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myListView.FullRowSelect = true;
			this.myListView.MultiSelect = false;
			this.myListView.Name = "myListView";
			this.myListView.Size = new System.Drawing.Size(317, 273);
			this.myListView.TabIndex = 0;
			this.myListView.View = System.Windows.Forms.View.Details;
			this.myListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(myListView_ItemDrag);
		
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(317, 273);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.myListView});
			this.Name = "AnchorBarForm";
			this.Text = "AnchorBar Form";
			this.Load += new System.EventHandler(this.AnchorBarForm_Load);
			this.ResumeLayout(false);

		}
		#region Properties
		public Microsoft.Office.Interop.Visio.Application ParentVisioApplication
		{
			get
			{
				return visioApplication;
			}
			set
			{	
				visioApplication = value;
			}
		}
		#endregion
		//Handles all of the on load events
		private void AnchorBarForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.myListView.Columns.Add("Stencil Name", 100, HorizontalAlignment.Left);
				this.myListView.Columns.Add("Master Name", 150, HorizontalAlignment.Left);
				
				ListViewItem myListViewItem;
                Array DocNames;				
                ((IVWindow)((IVApplication)this.visioApplication).ActiveWindow).DockedStencils(out DocNames);				
                Document stencilDoc;				

                Masters myMasters;
                Documents myVisioDocuments; 
				
                myVisioDocuments = ((IVApplication)this.visioApplication).Documents;

                foreach (string DocName in DocNames) 					
                { 						
                    stencilDoc = ((IVDocuments)myVisioDocuments)[DocName];					
                    myMasters = ((IVDocument)stencilDoc).Masters; 					
                    foreach (Master aMaster in myMasters) 						
                    {  							
                        myListViewItem = myListView.Items.Add(((IVDocument)stencilDoc).Name);							
                        myListViewItem.SubItems.Add(((IVMaster)aMaster).NameU);
                        // The ID is stored here as a boxed int, and the drag handler unboxes it
                        // with an int cast, so Tag must keep that type.
                        myListViewItem.Tag = ((IVMaster)aMaster).ID;						
                    }  					
                }				
			}
			catch(Exception theException)
			{
				Debug.WriteLine(theException.Message);
			}		
		}
		private void myListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			try
			{

				// Only left-button drags start a drop. With MultiSelect off, at most one item is
				// selected, so index 0 is the dragged row.
				if(e.Button == MouseButtons.Left)
				{
					if(myListView.SelectedItems.Count>0)
					{
						ListViewItem item = myListView.SelectedItems[0];
						string stencilName = item.Text;
						int masterID = (int)item.Tag;
						
						Microsoft.Office.Interop.Visio.Master sourceMaster;
						sourceMaster = ((IVMasters)((IVDocument)((IVDocuments)((IVApplication)this.visioApplication).Documents)[stencilName]).Masters).get_ItemFromID(masterID);

						// The Master object itself is the drag data, offered as a copy.
						myListView.DoDragDrop(sourceMaster,DragDropEffects.Copy);
					}
				}
			}
			catch(Exception theException)
			{
				Debug.WriteLine(theException.Message);
			}
		}
	}
}
