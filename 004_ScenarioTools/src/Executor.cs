/*
 * Starts the engine once, launches the workflow named by the first argument as many times as the
 * optional second argument asks (one by default), and prints each returned process instance id.
 */
namespace Scenario.Tools
{
    using System;
    using Scenario.WorkflowEngine;

    public class Executor
    {
        private static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("\nUsage:\n\tScenario.Tools.Executor <WorkflowName> [NrExecution]\n\nThis program invokes criteria workflow engine and execute <WorkflowName>\nOptions:\n\tNrExecution\t\tthe number of process execution. Default is 1\n");
                return;
            }

            int nrExecution = 1;
            // Arguments after the second are ignored. A non-numeric count makes int.Parse throw
            // before the engine starts, and zero or a negative count starts no workflow.
            if (args.Length == 2)
            {
                nrExecution = int.Parse(args[1]);
            }

            Engine engine = Engine.Instance;
            engine.StartUp(string.Empty, false);

            // The finally block shuts the engine down even if a workflow start throws partway
            // through the loop.
            try
            {
                for (int i = 0; i < nrExecution; i++)
                {
                    string processInstanceId = Engine.ProcessHelper.StartWorkflow(args[0], null, true);
                    Console.WriteLine("Nr[{0}]: Eseguito processo{1}", i + 1, processInstanceId);
                }
            }
            finally
            {
                engine.ShutDown();
            }
        }
    }
}
