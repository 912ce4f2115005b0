using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler.Forms;

namespace Scenario.Tests.Modeler
{
	public class XSLTCheckTests
	{
		[TestCase("<xsl:template match=\"/\">Activities: <xsl:value-of select=\"count(//Activity)\"/></xsl:template>", "Activities: 2")]
		[TestCase("<xsl:template match=\"/\"><xsl:value-of/></xsl:template>", "compile error")]
		public void ShowsTheTransformOrItsError(string sTemplate, string sShown)
		{
			string sFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xslt");
			File.WriteAllText(sFile, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/>"
				+ sTemplate + "</xsl:stylesheet>");
			XSLTCheck form = new XSLTCheck();
			form.XML = "<Workflow Name=\"Order\"><Activities><Activity Name=\"Start\"/><Activity Name=\"End\"/></Activities></Workflow>";
			form.XSLT = sFile;
			form.Show();
			File.Delete(sFile);
			Assert.That(Ui.Get<Label>(form, "lblError").Text, Does.Contain(sShown));
		}
	}
}
