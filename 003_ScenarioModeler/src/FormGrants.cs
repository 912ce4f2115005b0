/*
 * Shows a dialog for viewing and editing which roles belong to each grant type in a grant
 * collection. The list shows one row per grant and role, filtered by the type in the combo box.
 * Add/Remove opens a Participants dialog for the chosen type and merges its selection back into
 * the collection. Cancel sets the grant collection to null, while Save leaves it set, so the
 * caller reads the result through the XMLGrants property.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Scenario.WorkflowEngine.DataModel;
using Scenario.WorkflowEngine.DataModel.Common;
using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;

namespace Scenario.Modeler
{
	/// <summary>
	/// Dialog to view and edit the roles granted for each grant type.
	/// </summary>
	public class FormGrants : System.Windows.Forms.Form
	{
		/// <summary>
		/// Full role list handed to Participants; replaced by the list that dialog returns, when it
		/// returns one.
		/// </summary>
		private XMLRoles xmlRoles			= null;

		/// <summary>
		/// Edited in place by Add/Remove; set to null by Cancel.
		/// </summary>
		private XMLGrants xmlGrants			= null;
	
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbGrantType;
		private System.Windows.Forms.ListView listGrants;
		private System.Windows.Forms.Button btnAddRemove;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormGrants( XMLGrants vGrants, ref XMLRoles vRoles ) 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			cmbGrantType.Items.Add( "EXECUTION" );
			cmbGrantType.Items.Add( "VISIBLE" );
			// Setting SelectedIndex raises SelectedIndexChanged while xmlGrants is still null, so
			// the handler only disables Add/Remove and the list is filled below.
			cmbGrantType.SelectedIndex = cmbGrantType.Items.Add( "ALL" );

			// set XMLGrants
			xmlGrants = vGrants;
			// set XMLRoles
			xmlRoles = vRoles;

			FillListGrants();
		}

		/// <summary>
		/// Null after Cancel, otherwise the grants with any edits made here.
		/// </summary>
		public XMLGrants XMLGrants
		{
			get { return xmlGrants; }
		}

		#region " FillListGrants "
		private void FillListGrants()
		{
			// Clear also drops the columns, so they are added again on each call; the Grant column
			// takes the width minus 100, e.g. 704 - 100 = 604.
			listGrants.Clear();
			listGrants.Columns.Add( "Grant", listGrants.Width - 100, HorizontalAlignment.Left );
			listGrants.Columns.Add( "Role", 100, HorizontalAlignment.Left );

			for( int i = 0 ; i < xmlGrants.Count ; i++ )
			{
				XMLGrant xmlGrant = (XMLGrant)xmlGrants[ i ];
				if( cmbGrantType.Text == "ALL" || xmlGrant.Type == cmbGrantType.Text )
				{
					XMLRole xmlRole = null;

					// A grant with no roles produces no rows.
					for( int j = 0 ; j < xmlGrant.XMLRoles.Count ; j++ )
					{
						xmlRole = (XMLRole)xmlGrant.XMLRoles[ j ];

						ListViewItem it = new ListViewItem
							( new string[] { xmlGrant.Type, xmlRole.Key } );
						listGrants.Items.Add( it );
					}
				}
			}
		}
		#endregion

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cmbGrantType = new System.Windows.Forms.ComboBox();
			this.listGrants = new System.Windows.Forms.ListView();
			this.btnAddRemove = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(480, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Grant Type";
			// 
			// cmbGrantType
			// 
			this.cmbGrantType.Location = new System.Drawing.Point(8, 32);
			this.cmbGrantType.Name = "cmbGrantType";
			this.cmbGrantType.Size = new System.Drawing.Size(488, 24);
			this.cmbGrantType.TabIndex = 1;
			this.cmbGrantType.Text = "comboBox1";
			this.cmbGrantType.SelectedIndexChanged += new System.EventHandler(this.cmbGrantType_SelectedIndexChanged);
			// 
			// listGrants
			// 
			this.listGrants.Location = new System.Drawing.Point(8, 72);
			this.listGrants.Name = "listGrants";
			this.listGrants.Size = new System.Drawing.Size(704, 512);
			this.listGrants.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listGrants.TabIndex = 7;
			this.listGrants.View = System.Windows.Forms.View.Details;
			// 
			// btnAddRemove
			// 
			this.btnAddRemove.Location = new System.Drawing.Point(504, 24);
			this.btnAddRemove.Name = "btnAddRemove";
			this.btnAddRemove.Size = new System.Drawing.Size(208, 32);
			this.btnAddRemove.TabIndex = 8;
			this.btnAddRemove.Text = "Add/Remove";
			this.btnAddRemove.Click += new System.EventHandler(this.btnAddRemove_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 603);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(720, 48);
			this.panel2.TabIndex = 15;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(328, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 40);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(216, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 40);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// FormGrants
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(720, 651);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.btnAddRemove);
			this.Controls.Add(this.listGrants);
			this.Controls.Add(this.cmbGrantType);
			this.Controls.Add(this.label1);
			this.Name = "FormGrants";
			this.Text = "Grants";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region " btnAddRemove_Click "
		private void btnAddRemove_Click(object sender, System.EventArgs e)
		{			
			XMLGrant xmlGrant = null;

			try
			{
				// GetGrant throws GrantNotFound when no grant has this type; a new grant marked
				// enabled is then built, and it joins the collection only if a selection comes
				// back.
				xmlGrant = xmlGrants.GetGrant( cmbGrantType.Text );
			}
			catch( Scenario.WorkflowEngine.DataModel.Exception.GrantNotFound )
			{
				xmlGrant = new XMLGrant();
				xmlGrant.Type	= cmbGrantType.Text;
				xmlGrant.Enabled	= "YES";
			}

			Participants _participants  = new Participants( this.xmlRoles, xmlGrant.XMLRoles );

			_participants.ShowDialog( this );
			
			if( _participants.XMLRoles != null )
			{
				xmlRoles = _participants.XMLRoles;
			}

			if( _participants.XMLRolesSelected != null )
			{
				XMLGrant aXMLGrant = null;

				xmlGrant.XMLRoles = _participants.XMLRolesSelected;

				bool isNewGrantType = true;
				// Replaces every entry of the same type, not just the first; if none matches, the
				// grant is appended.
				for( int i = 0 ; i < xmlGrants.Count ; i++ )
				{
					aXMLGrant = (XMLGrant)(xmlGrants[ i ]);
					if( aXMLGrant.Type == xmlGrant.Type )
					{
						xmlGrants[ i ] = xmlGrant;
						isNewGrantType = false;
					}
				}

				if( isNewGrantType ) xmlGrants.Add( xmlGrant );

				FillListGrants();
			}
			_participants.Dispose();
		}
		#endregion

		#region " btnCancel_Click "
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Signals cancellation to the caller through the XMLGrants property.
			xmlGrants = null;
			Close();
		}
		#endregion

		#region " btnSave_Click "
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region " cmbGrantType_SelectedIndexChanged "
		private void cmbGrantType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Add/Remove needs one real type, because the combo text becomes the grant's type.
			if( cmbGrantType.Text == "ALL" )
			{
				btnAddRemove.Enabled = false;
			}
			else btnAddRemove.Enabled = true;

			// The list shows the chosen type's grants; the constructor fills it once the grants are set.
			if( xmlGrants != null ) FillListGrants();
		}
		#endregion
	}
}
