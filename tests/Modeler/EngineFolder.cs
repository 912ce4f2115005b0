using NUnit.Framework;

namespace Scenario.Tests.Modeler
{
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
			Home = Scenario.Tests.Engine.StateFolder.Start("<Workflow Name=\"Order\"><Activities>"
				+ "<Activity Name=\"Start\" Type=\"START\"/><Activity Name=\"Approve\" Type=\"API\"><Behaviour><Execution Mode=\"MANUAL\" Type=\"API\">"
				+ "<Script Type=\"API_SYNCH\" DataType=\"YesNo\"/></Execution></Behaviour></Activity><Activity Name=\"End\" Type=\"END\"/></Activities>"
				+ "<Attributes><Attribute Name=\"Customer\">ACME</Attribute></Attributes><Transitions><Transition From=\"Start\" To=\"Approve\"/>"
				+ "<Transition From=\"Approve\" To=\"End\" Value=\"YES\"/></Transitions></Workflow>");
		}

		[OneTimeTearDown]
		public void Remove()
		{
			Scenario.Tests.Engine.StateFolder.Stop(Home);
		}
	}
}
