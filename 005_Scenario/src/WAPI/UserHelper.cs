/*
 * Fetches the users the native engine knows. getUsers fills a Response, and any code other than
 * WAPI.iNO_ERROR raises WAPIException. Otherwise the returned XML is parsed into an XMLUsers list
 * whose GetUser looks up a user by key.
 */
namespace Scenario.WAPI
{
	using System;
	using System.Runtime.InteropServices;

	using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;

	/// <summary>
	/// Wraps the native WAPI user call: the users the engine knows.
	/// </summary>
	public class UserHelper
	{
		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getUsers")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetUsersXml(ref Response response);

		public XMLUsers GetUsers()
		{
			Response response = new Response();
			string resultXml = GetUsersXml(ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			XMLUsers users = new XMLUsers();
			users.Parse(resultXml);
			return users;
		}
	}
}
