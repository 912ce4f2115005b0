using System;
using System.IO;
using NUnit.Framework;

namespace Scenario.Tests.Modeler
{
	using Engine = Scenario.WorkflowEngine.Engine;

	/// <summary>
	/// The modeler tests run on a fresh engine state folder holding the shipped data files and the template Order
	/// (Start, Approve, End): Approve's result is of the data type YesNo and YES leads to End.
	/// </summary>
	[SetUpFixture]
	public class EngineFolder
	{
		public static string Home;

		[OneTimeSetUp]
		public void Create()
		{
			Home = Path.Combine(Path.GetTempPath(), "modeler-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(Home, "templates"));
			foreach (string sFile in Directory.GetFiles(Path.Combine(TestContext.CurrentContext.TestDirectory, "wapi"), "*.xml"))
				File.Copy(sFile, Path.Combine(Home, Path.GetFileName(sFile)));
			File.WriteAllText(Path.Combine(Home, "templates", "Order.xml"), "<Workflow Name=\"Order\"><Activities>"
				+ "<Activity Name=\"Start\" Type=\"START\"/><Activity Name=\"Approve\" Type=\"API\"><Behaviour><Execution Mode=\"MANUAL\" Type=\"API\">"
				+ "<Script Type=\"API_SYNCH\" DataType=\"YesNo\"/></Execution></Behaviour></Activity><Activity Name=\"End\" Type=\"END\"/></Activities>"
				+ "<Attributes><Attribute Name=\"Customer\">ACME</Attribute></Attributes><Transitions><Transition From=\"Start\" To=\"Approve\"/>"
				+ "<Transition From=\"Approve\" To=\"End\" Value=\"YES\"/></Transitions></Workflow>");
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
