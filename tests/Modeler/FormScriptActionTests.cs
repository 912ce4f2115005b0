/*
 * Checks that the script dialog treats [NONE] as no action: it loads as a checked box with the
 * text disabled, and a checked box saves [NONE].
 */
using System.Windows.Forms;
using NUnit.Framework;
using Scenario.Modeler;

namespace Scenario.Tests.Modeler
{
	public class FormScriptActionTests
	{
		[Test]
		public void NoneIsSavedAsTheMarker()
		{
			FormScriptAction form = new FormScriptAction("[NONE]");
			Assert.That(Ui.Get<CheckBox>(form, "chkNone").Checked && !Ui.Get<TextBox>(form, "txtAction").Enabled, Is.True);

			form = new FormScriptAction("Amount > 10");
			Ui.Get<CheckBox>(form, "chkNone").Checked = true;
			Ui.Click(form, "btnSave_Click");
			Assert.That(form.xmlScript.Value, Is.EqualTo("[NONE]"));
		}
	}
}
