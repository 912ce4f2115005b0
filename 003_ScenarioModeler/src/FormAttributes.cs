/*
 * Edits a list of attributes in a two-column list view, which is the working copy until Save. The
 * shape constructor parses the shape's Data1 into a new list, and Save writes that list back to
 * Data1 as XML. The other constructor works on the caller's list object, and Save refills it. Add
 * and Edit each open a FormAttribute dialog and copy its result into the list view. Remove checks
 * the embedded list before it deletes a row.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Visio;
using Scenario.WorkflowEngine.DataModel.Exception;
using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

namespace Scenario.Modeler
{
	/// <summary>
	/// Edits an attribute list: the one kept in an attribute shape's Data1, or an activity's
	/// attributes, whose embedded ones cannot be removed. Nothing changes until Save.
	/// </summary>
	public class FormAttributes : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listAttributes;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only the shape constructor sets this, and a non-null value is what makes Save write XML
		/// back to the shape.
		/// </summary>
		private Shape m_Shape = null;
		private XMLAttributes vAttributes;
		/// <summary>
		/// Null when a shape is being edited, so any row can then be removed.
		/// </summary>
		private XMLAttributes vEmbedded = null;

		public FormAttributes(Shape oShape)
		{
			InitializeComponent();
			m_Shape = oShape;
			vAttributes = new XMLAttributes();
			// An empty Data1 is not parsed, which leaves an empty list for a shape that has no
			// attributes yet.
			if (oShape.Data1 != "")
				vAttributes.Parse(oShape.Data1);
			FillList(vAttributes);
		}

		public FormAttributes(ref XMLAttributes xmlAttributes, XMLAttributes xmlEmbedded)
		{
			InitializeComponent();
			// The object is kept, not copied, so the refill in Save reaches the caller.
			vAttributes = xmlAttributes;
			vEmbedded = xmlEmbedded;
			FillList(vAttributes);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listAttributes = new System.Windows.Forms.ListView();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listAttributes
			// 
			this.listAttributes.Columns.Add("Name", 150, HorizontalAlignment.Left);
			this.listAttributes.Columns.Add("Value", 240, HorizontalAlignment.Left);
			this.listAttributes.FullRowSelect = true;
			this.listAttributes.Location = new System.Drawing.Point(12, 12);
			this.listAttributes.MultiSelect = false;
			this.listAttributes.Name = "listAttributes";
			this.listAttributes.Size = new System.Drawing.Size(400, 250);
			this.listAttributes.TabIndex = 0;
			this.listAttributes.View = System.Windows.Forms.View.Details;
			this.listAttributes.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(420, 12);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 30);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(420, 48);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 30);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.Text = "Edit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(420, 84);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 30);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(336, 272);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 30);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(420, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 30);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FormAttributes
			// 
			this.ClientSize = new System.Drawing.Size(507, 314);
			this.Controls.Add(this.listAttributes);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Name = "FormAttributes";
			this.Text = "Attributes";
			this.ResumeLayout(false);
		}
		#endregion

		private void FillList(XMLAttributes xmlAttributes)
		{
			// Rows are appended, so the list view must be empty when this runs, as it is right
			// after InitializeComponent.
			for (int i = 0; i < xmlAttributes.Count; i++)
			{
				XMLAttribute xmlAttribute = (XMLAttribute)xmlAttributes[i];
				listAttributes.Items.Add(new ListViewItem(new string[] { xmlAttribute.Name, xmlAttribute.Value }));
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			FormAttribute frm = new FormAttribute(new XMLAttribute());
			frm.ShowDialog(this);
			// Null means the child dialog was cancelled or closed, and then no row is added.
			// Duplicate names are not checked.
			if (frm.xmlAttribute != null)
				listAttributes.Items.Add(new ListViewItem(new string[] { frm.xmlAttribute.Name, frm.xmlAttribute.Value }));
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			// This handler is shared with the list's DoubleClick, so a double-click with no row
			// selected does nothing.
			if (listAttributes.SelectedItems.Count == 0)
				return;
			ListViewItem item = listAttributes.SelectedItems[0];
			// The child dialog gets a new attribute built from the row text, so the row changes
			// only through the copy below.
			FormAttribute frm = new FormAttribute(new XMLAttribute(item.SubItems[0].Text, item.SubItems[1].Text));
			frm.ShowDialog(this);
			if (frm.xmlAttribute != null)
			{
				item.SubItems[0].Text = frm.xmlAttribute.Name;
				item.SubItems[1].Text = frm.xmlAttribute.Value;
			}
		}

		/// <summary>
		/// An embedded attribute of the activity type stays.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			if (listAttributes.SelectedItems.Count == 0)
				return;
			if (vEmbedded != null)
			{
				try
				{
					// Get throws AttributeNotFound for a name that is not embedded. Reaching the
					// return means the name is embedded, so the row stays.
					vEmbedded.Get(listAttributes.SelectedItems[0].SubItems[0].Text);
					return;
				}
				catch (AttributeNotFound) { }
			}
			listAttributes.Items.Remove(listAttributes.SelectedItems[0]);
		}

		/// <summary>
		/// The list given is refilled in place, so the caller's reference sees the edits.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The list is rebuilt from the rows in on-screen order. For example, rows A=1 and B=2
			// give a list of exactly A and B.
			vAttributes.RemoveAll();
			foreach (ListViewItem item in listAttributes.Items)
				vAttributes.Add(new XMLAttribute(item.SubItems[0].Text, item.SubItems[1].Text));
			if (m_Shape != null)
				m_Shape.Data1 = vAttributes.GetXML();
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel discards all row edits, so vAttributes and Data1 keep their old contents.
			Close();
		}
	}
}
