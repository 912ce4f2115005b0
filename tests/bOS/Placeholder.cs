using NUnit.Framework;
namespace Scenario.Tests.bOS { public class P { [Test] public void T() { Assert.Pass(); } } }
