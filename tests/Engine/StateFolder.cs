using System;
using System.IO;
using NUnit.Framework;

namespace Scenario.Tests.Engine
{
	using Engine = Scenario.WorkflowEngine.Engine;

	/// <summary>
	/// The engine tests run on a fresh state folder (SCENARIO_WAPI_HOME) holding the shipped data files and two
	/// templates: Order (Start, Approve, Rework, End; Approve goes to End on YES and to Rework on NO) and Quick (Start, End).
	/// </summary>
	[SetUpFixture]
	public class StateFolder
	{
		public static string Home;

		[OneTimeSetUp]
		public void Create()
		{
			Home = Path.Combine(Path.GetTempPath(), "wapi-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(Home, "templates"));
			foreach (string sFile in Directory.GetFiles(Path.Combine(TestContext.CurrentContext.TestDirectory, "wapi"), "*.xml"))
				File.Copy(sFile, Path.Combine(Home, Path.GetFileName(sFile)));
			File.WriteAllText(Path.Combine(Home, "templates", "Order.xml"), "<Workflow Name=\"Order\"><Activities>"
				+ "<Activity Name=\"Start\" Type=\"START\"/><Activity Name=\"Approve\" Type=\"APPLICATION\"><Attributes><Attribute Name=\"Note\">n</Attribute></Attributes></Activity>"
				+ "<Activity Name=\"Rework\" Type=\"API\"/><Activity Name=\"End\" Type=\"END\"/></Activities>"
				+ "<Attributes><Attribute Name=\"Customer\">ACME</Attribute></Attributes><Transitions><Transition From=\"Start\" To=\"Approve\"/>"
				+ "<Transition From=\"Approve\" To=\"End\" Value=\"YES\"/><Transition From=\"Approve\" To=\"Rework\" Value=\"NO\"/></Transitions></Workflow>");
			Environment.SetEnvironmentVariable("SCENARIO_WAPI_HOME", Home);
			Engine.Instance.StartUp(string.Empty, false);
		}

		[OneTimeTearDown]
		public void Remove()
		{
			Engine.Instance.ShutDown();
			Environment.SetEnvironmentVariable("SCENARIO_WAPI_HOME", null);
			Directory.Delete(Home, true);
		}
	}
}
