/*
 * Shows, in one label, the result of applying an XSLT stylesheet to an XML string when the form
 * loads. Callers set XML to the document text and XSLT to the stylesheet's location before showing
 * the form. On any failure, the label shows the exception message instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using System.Xml.XPath;
using System.Text;
using System.Xml.Schema;

namespace Scenario.Modeler.Forms
{
	/// <summary>
	/// Summary description for XSLTCheck.
	/// </summary>
	public class XSLTCheck : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblError;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public string XML = String.Empty;
		public string XSLT = String.Empty;

		public XSLTCheck()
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblError = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblError
			// 
			this.lblError.Location = new System.Drawing.Point(16, 24);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(568, 472);
			this.lblError.TabIndex = 0;
			this.lblError.Text = "TODO";
			// 
			// XSLTCheck
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(608, 528);
			this.Controls.Add(this.lblError);
			this.Name = "XSLTCheck";
			this.Text = "XSLTCheck";
			this.Load += new System.EventHandler(this.XSLTCheck_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void XSLTCheck_Load(object sender, System.EventArgs e)
		{
			try
			{
				TextReader oTextReader = new StringReader(XML);
				XmlTextReader xmlTextReader = new XmlTextReader(oTextReader);
				// With a null resolver, the reader does not fetch external DTDs or entities named
				// in the XML.
				xmlTextReader.XmlResolver = null;
				XPathDocument xpathDocument = new XPathDocument(xmlTextReader); 

				XslTransform xslTransform  = new XslTransform(); 
				// XslTransform.Load with a string treats it as a URL or file path, not as
				// stylesheet text.
				xslTransform.Load(XSLT);
				  
				StringBuilder stringOutput = new StringBuilder(); 
				TextWriter textwriter  = new StringWriter(stringOutput); 
                xslTransform.Transform(xpathDocument, null, textwriter); 
				
				// Success and failure both end up in lblError, so its text is the form's only
				// output.
				lblError.Text = stringOutput.ToString(); 
			}
			catch (Exception theException)
			{
				lblError.Text = theException.Message;
			}


		}
	}
}
