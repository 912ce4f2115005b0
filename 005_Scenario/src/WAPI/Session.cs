/*
 * Opens and closes a WAPI.dll session through Start and End, and each throws a WAPIException built
 * from the whole Response when its code differs from WAPI.iNO_ERROR.
 */
namespace Scenario.WAPI
{
	using System;

	using System.Runtime.InteropServices;

	using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
	using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

	public class Session
	{
		#region WAPI Import

		[DllImport("WAPI.dll", EntryPoint="InitSession")]
		private static extern IntPtr InitSession(ref Response response);

		[DllImport("WAPI.dll", EntryPoint="InitSessionWithParams")]
		private static extern IntPtr InitSessionWithParams(string ConfigFile, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="EndSession")]
		private static extern IntPtr EndSession(ref Response response);

		#endregion

		public Session()
		{}
		public void Start( string configurationFile )
		{
			Response response = new Response();

			// An empty path calls InitSession with no file and any other value goes to
			// InitSessionWithParams; configurationFile must not be null, since Equals is called on
			// it.
			if (configurationFile.Equals(string.Empty))
				InitSession( ref response );
			else
				InitSessionWithParams( configurationFile, ref response );
				
			if ( response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException( response );
		}

		public void End()
		{
			Response response = new Response();

			// The IntPtr returned by the import is not kept, and success is judged from response
			// alone.
			EndSession( ref response );
			if ( response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException( response );

		}
	}
}
