using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using AxMicrosoft.Office.Interop.VisOcx;

namespace Scenario.Tests.Modeler
{
	/// <summary>
	/// Reaches a form's controls and handlers as its designer code joins them, and answers the modal dialogs that a
	/// handler opens.
	/// </summary>
	static class Ui
	{
		const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Get<T>(object form, string sField)
		{
			return (T)form.GetType().GetField(sField, ANY).GetValue(form);
		}

		public static void Click(object form, string sHandler)
		{
			form.GetType().GetMethod(sHandler, ANY).Invoke(form, new object[] { form, EventArgs.Empty });
		}

		/// <summary>
		/// The visible open forms whose type has that name.
		/// </summary>
		public static IEnumerable<Form> Shown(string sType)
		{
			return Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == sType).ToList();
		}

		/// <summary>
		/// Runs answer once on the first shown form whose type has that name, while the dialog's loop idles.
		/// </summary>
		public static void WhenShown(string sType, Action<Form> answer)
		{
			EventHandler idle = null;
			idle = (o, e) =>
			{
				Form form = Shown(sType).FirstOrDefault();
				if (form == null)
					return;
				Application.Idle -= idle;
				answer(form);
			};
			Application.Idle += idle;
		}

		/// <summary>
		/// A drawing control holding the stand-in's blank drawing, its stencil docked.
		/// </summary>
		public static AxDrawingControl Drawing()
		{
			AxDrawingControl drawing = new AxDrawingControl();
			drawing.Src = System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "blank.vsd");
			return drawing;
		}
	}
}
