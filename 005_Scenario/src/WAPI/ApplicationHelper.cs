namespace Scenario.WAPI
{
	using System;
	using System.Runtime.InteropServices;

	using Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData;

	/// <summary>
	/// Wraps the native WAPI application call: the applications registered with the engine and
	/// their functions.
	/// </summary>
	public class ApplicationHelper
	{
		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getApplications")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetApplicationsXml(ref Response response);

		public XMLApplications GetApplications()
		{
			Response response = new Response();
			string resultXml = GetApplicationsXml(ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			XMLApplications applications = new XMLApplications();
			applications.Parse(resultXml);
			return applications;
		}
	}
}
