namespace Scenario.WorkflowEngine
{
	using Scenario.WAPI;

	/// <summary>
	/// The workflow engine as the programs see it: one session with the native engine and the
	/// helpers of its API.
	/// </summary>
	public class Engine
	{
		private static Engine vInstance = new Engine();
		private static ProcessHelper vProcessHelper = new ProcessHelper();
		private static ActivityHelper vActivityHelper = new ActivityHelper();
		private static DataTypesHelper vDataTypesHelper = new DataTypesHelper();
		private static UserHelper vUserHelper = new UserHelper();
		private static FolderHelper vFolderHelper = new FolderHelper();

		private Session vSession = new Session();

		private Engine()
		{
		}

		public static Engine Instance
		{
			get { return vInstance; }
		}

		public static ProcessHelper ProcessHelper
		{
			get { return vProcessHelper; }
		}

		public static ActivityHelper ActivityHelper
		{
			get { return vActivityHelper; }
		}

		public static DataTypesHelper DataTypesHelper
		{
			get { return vDataTypesHelper; }
		}

		public static UserHelper UserHelper
		{
			get { return vUserHelper; }
		}

		public static FolderHelper FolderHelper
		{
			get { return vFolderHelper; }
		}

		/// <summary>
		/// Starts the engine's session; an empty configuration file means the engine's default one.
		/// bStartScheduler is not used.
		/// </summary>
		public void StartUp(string configurationFile, bool bStartScheduler)
		{
			vSession.Start(configurationFile);
		}

		public void ShutDown()
		{
			vSession.End();
		}
	}
}
