using System;
using System.IO;
using NUnit.Framework;

namespace Scenario.Tests.Engine
{
	using Engine = Scenario.WorkflowEngine.Engine;

	/// <summary>
	/// The engine tests run on a fresh state folder (SCENARIO_WAPI_HOME) holding the shipped data files and the
	/// template Order (Start, Approve, Rework, End; Approve goes to End on YES and to Rework on NO).
	/// </summary>
	[SetUpFixture]
	public class StateFolder
	{
		public static string Home;

		[OneTimeSetUp]
		public void Create()
		{
			Home = Start("<Workflow Name=\"Order\"><Activities>"
				+ "<Activity Name=\"Start\" Type=\"START\"/><Activity Name=\"Approve\" Type=\"APPLICATION\"><Attributes><Attribute Name=\"Note\">n</Attribute></Attributes></Activity>"
				+ "<Activity Name=\"Rework\" Type=\"API\"/><Activity Name=\"End\" Type=\"END\"/></Activities>"
				+ "<Attributes><Attribute Name=\"Customer\">ACME</Attribute></Attributes><Transitions><Transition From=\"Start\" To=\"Approve\"/>"
				+ "<Transition From=\"Approve\" To=\"End\" Value=\"YES\"/><Transition From=\"Approve\" To=\"Rework\" Value=\"NO\"/></Transitions></Workflow>");
		}

		/// <summary>
		/// A fresh state folder with the shipped data files and the template Order, named by SCENARIO_WAPI_HOME; the engine is started on it.
		/// </summary>
		public static string Start(string sOrderTemplate)
		{
			string sHome = Path.Combine(Path.GetTempPath(), "wapi-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(sHome, "templates"));
			foreach (string sFile in Directory.GetFiles(Path.Combine(TestContext.CurrentContext.TestDirectory, "wapi"), "*.xml"))
				File.Copy(sFile, Path.Combine(sHome, Path.GetFileName(sFile)));
			File.WriteAllText(Path.Combine(sHome, "templates", "Order.xml"), sOrderTemplate);
			Environment.SetEnvironmentVariable("SCENARIO_WAPI_HOME", sHome);
			Engine.Instance.StartUp(string.Empty, false);
			return sHome;
		}

		public static void Stop(string sHome)
		{
			Engine.Instance.ShutDown();
			Environment.SetEnvironmentVariable("SCENARIO_WAPI_HOME", null);
			Directory.Delete(sHome, true);
		}

		[OneTimeTearDown]
		public void Remove()
		{
			Stop(Home);
		}
	}
}
