/*
 * Writes a temporary stylesheet whose value-of lacks a select, then gives XSLTCheck a small
 * workflow XML and the file path. It expects the error label to report a compile error.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler.Forms;

namespace Scenario.Tests.Modeler
{
	public class XSLTCheckTests
	{
		[Test]
		public void ShowsTheCompileErrorOfABrokenCheck()
		{
			string sFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xslt");
			File.WriteAllText(sFile, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/>"
				+ "<xsl:template match=\"/\"><xsl:value-of/></xsl:template></xsl:stylesheet>");
			XSLTCheck form = new XSLTCheck();
			form.XML = "<Workflow Name=\"Order\"><Activities><Activity Name=\"Start\"/><Activity Name=\"End\"/></Activities></Workflow>";
			form.XSLT = sFile;
			form.Show();
			// Deleted right after Show, so the form must have read and compiled the stylesheet
			// while it was shown.
			File.Delete(sFile);
			Assert.That(Ui.Get<Label>(form, "lblError").Text, Does.Contain("compile error"));
		}
	}
}
