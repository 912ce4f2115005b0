using System;
using WAPI = ScenarioFramework.WAPI;
using log4net;

using sched = ScenarioFramework.WorkflowEngine.Scheduler;


namespace ScenarioFramework.WorkflowEngine {

    /// <summary>
    /// Description résumée de EngineException.
    /// </summary>
    public class EngineException : Exception {
        public EngineException(String sMsgErr)
            : base(sMsgErr) {
        }
    }


    /// <summary>
    /// Hosts one internal workflow session and, optionally, a job scheduler. Call StartUp before
    /// StartProcess and ShutDown once at the end.
    /// </summary>
    public class Engine {
        /// <summary>
        /// Jobs Scheduler
        /// </summary>
        private sched.JobManager jobManager = null;

        /// <summary>
        /// Access to the Scheduler manager
        /// </summary>
        public sched.JobManager Scheduler {
            // Returns null when StartUp ran with bStartScheduler false or has not run yet.
            get { return this.jobManager; }
        }

        private static readonly ILog logger = LogManager.GetLogger(typeof(Engine));


        /// <summary>
        /// Start the Process Engine
        /// </summary>
        /// <param name="bStartScheduler">Boolean used to start the 
        /// Scheduler Manager . 
        /// true =  WfEngine and scheduler started
        /// false = WfEngine started only</param>
        public void StartUp(bool bStartScheduler) {
            logger.Info("Starting Process Engine");

            WAPI.Response response = new WAPI.Response();

            // session avec le moteur en mode interne 
            WAPI.Session.InitSession(ref response, "Engine", 7);

            // A non-zero iCode means failure. The scheduler is then never created, so ShutDown
            // only has the session to end.
            if (response.iCode != 0)
                throw new EngineException(response.sMsg);

            // When false, jobManager stays null, and ShutDown and Scheduler both rely on that.
            if (bStartScheduler) {
                logger.Info("Scheduler");
                //Demarrage du scheduler
                jobManager = new sched.JobManager();
                //Démarrage du listener du scheduler sur le port configuré
                jobManager.StartListener();
            }

        }

        /// <summary>
        /// Start the Process Engine
        /// </summary>
        /// <remarks>
        /// The scheduler is started.
        /// WfEngine && Scheduler
        /// </remarks>
        public void StartUp() {
            StartUp(true);
        }

        /// <summary>
        /// Shut down the Process Engine and
        /// then the Scheduler
        /// </summary>
        public void ShutDown() {
            WAPI.Response oWResponse;
            //Si le scheduler est démarré on l'arrête
            if (jobManager != null) {
                logger.Info("Stopping Scheduler");
                jobManager.Stop();
            }

            logger.Info("Stopping Process Engine");

            oWResponse = new WAPI.Response();
            
            // fin de la session avec le moteur en mode interne 
            WAPI.Session.EndSession(ref oWResponse);


            // Checked only after the scheduler has already stopped, so an exception here still
            // leaves the scheduler down.
            if (oWResponse.iCode != 0)
                throw new EngineException(oWResponse.sMsg);
        }

 

        /// <summary>
        /// Start a process by name ( and last version) 
        /// </summary>
        /// <param name="sProcess">process name (last version) </param>
        public void StartProcess(string sProcess) {
            // Set by CreateProcessInstance and then passed to StartProcessInstance.
            long iIdProcInst = 0;
            
            WAPI.Response oWResponse = new WAPI.Response();
            WAPI.Process.CreateProcessInstance(sProcess, ref iIdProcInst, ref oWResponse);
            // If creation fails, the start is never attempted.
            if (oWResponse.iCode != 0)
                throw new EngineException(oWResponse.sMsg);

            // The same response object is reused. If this step fails, the created instance is not
            // cleaned up here.
            WAPI.Process.StartProcessInstance(iIdProcInst, ref oWResponse);
            if (oWResponse.iCode != 0)
                throw new EngineException(oWResponse.sMsg);
        }
    }
}
