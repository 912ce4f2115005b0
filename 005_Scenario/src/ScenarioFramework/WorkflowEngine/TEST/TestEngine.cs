/*
 * Runs NUnit tests against one shared Engine, which is started with its scheduler before any test
 * and shut down after all of them.
 */
using NUnit.Framework;

namespace ScenarioFramework.WorkflowEngine.TEST {
    [TestFixture]
    public class TestEngine {
        #region [...]
        WorkflowEngine.Engine engine = null;
        #endregion

        public TestEngine() { }

        [TestFixtureSetUp]
        public void init() {
            engine = new WorkflowEngine.Engine();
            // The parameterless overload also starts the scheduler listener, and a failed session
            // init throws EngineException.
            engine.StartUp();

        }

        [TestFixtureTearDown]
        public void End() {
            System.Threading.Thread.Sleep(1000);
            engine.ShutDown();

        }


        [Test]
        public void CreateProcess() {
            // Passes when creating and starting the latest "StartEnd" process raises no
            // EngineException.
            engine.StartProcess("StartEnd");
        }
    }
}
