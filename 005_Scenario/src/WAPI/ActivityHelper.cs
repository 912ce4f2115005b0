/*
 * Wraps the native WAPI.dll activity functions. Each public method builds an XMLActivity from a
 * process ID and an activity name and serializes it with GetXML(false,0). It then calls one or
 * more imports and parses the XML string the library returns into XMLAttributes or XMLActivities.
 * Every native call fills a Response passed by reference; each public method compares its iCode
 * with WAPI.iNO_ERROR and throws a WAPIException with the code and message when they differ.
 * ActivityList selects the imports in GetActivities and ActivityOperation selects them in
 * PlayActivity, and no state is kept between calls.
 */
namespace Scenario.WAPI
{
	using System;
	using System.Runtime.InteropServices;

	using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
	using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

	public class ActivityHelper
	{
		#region Private DLL Import
		/// <summary>
		/// String-returning imports marshal the result as an ANSI C string; the void imports below use
		/// the default string marshalling.
		/// </summary>
		[DllImport("WAPI.Dll", CharSet=CharSet.Ansi, EntryPoint = "setActivityAttributes")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string SetActivityAttributes(string xmlActivity, string xmlAttributes, string sUser, ref Response response);

		[DllImport("WAPI.Dll", CharSet=CharSet.Ansi, EntryPoint = "getActivityAttributes")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetActivityAttributes(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.Dll", CharSet=CharSet.Ansi, EntryPoint = "getAttributesFromActivity")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetAttributes(string processID, string sActivityName, ref Response response);

		[DllImport("WAPI.Dll", CharSet=CharSet.Ansi, EntryPoint = "getActivityList")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetActivityList(string sUser, ref Response response);

		[DllImport("WAPI.Dll", CharSet=CharSet.Ansi, EntryPoint = "getAllActivityList")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetAllActivityList(string sUser, ref Response response);
	
		[DllImport("WAPI.Dll", CharSet=CharSet.Ansi, EntryPoint = "getAllMyActivityList")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetAllMyActivityList(string sUser, ref Response response);

		[DllImport("WAPI.Dll", CharSet=CharSet.Ansi, EntryPoint = "getActivityListByProcess")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetActivityListByProcess(string processID, string user, ref Response response);

		[DllImport("WAPI.Dll", CharSet=CharSet.Ansi, EntryPoint = "getActivitiesByProcess")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetActivitiesByProcess(string processID, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkItemList" )]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetWorkItemList(string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkItemListByNotify" )]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetWorkItemListByNotify(string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkItemListNoRunning" )]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetWorkItemListNoRunning(string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkItemListNoRunningByProcess")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetWorkItemListNoRunningByProcess(string processID, string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkItemListRunningByProcess")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetWorkItemListRunningByProcess(string processID, string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkItemListRunning" )]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetWorkItemListRunning(string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkItemListRunningNoNotify" )]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetWorkItemListRunningNoNotify(string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkItemListCompleted")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetWorkItemListCompleted(string sOwner, ref Response response);

		/// <summary>
		/// The void imports return nothing, so their only outcome is the code and message written
		/// into response, which PlayActivity checks after its switch.
		/// </summary>
		[DllImport("WAPI.dll", EntryPoint="acquireActivity")]
		private static extern void AcquireActivity(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="assignActivity")]
		private static extern void AssignActivity(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="doWorkItem")]
		private static extern void DoWorkItem(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="completeWorkItem")]
		private static extern void CompleteWorkItem(string xmlActivity, string sOwner, string sResultCode, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="completeWorkItemSynch")]
		private static extern void CompleteWorkItemSynch(string xmlActivity, string sOwner, string sResultCode, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="stopWorkItem")]
		private static extern void StopWorkItem(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="releaseWorkItem")]
		private static extern void ReleaseWorkItem(string xmlActivity, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="reassignWorkItem")]
		private static extern void ReassignWorkItem(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getActivityLog")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string  GetActivityLog(string xmlActivity, string sOwner, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getActivityHistoryLog")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string  GetActivityHistoryLog(string xmlActivity, string sOwner, ref Response response);
		#endregion
		/// <summary>
		/// Selects the native list call in GetActivities only when no process ID is given; with a
		/// process ID this value is ignored and the calls depend on whether a user is given.
		/// </summary>
		public enum ActivityList
		{
			LockedByUser = 0,
			AvailableByUser = 1,
			VisibileByUser = 2,
			Notifications = 3,
			All = 4,
		}

		/// <summary>
		/// Each value maps to one import in PlayActivity: Lock calls doWorkItem, CompleteAsynch
		/// calls completeWorkItem and Complete calls completeWorkItemSynch, while the others call
		/// the entry point of the same name.
		/// </summary>
		public enum ActivityOperation
		{
			Acquire=0,
			Assign=1, 
			ReAssign=2,
			Lock=3, 
			CompleteAsynch=4,
			Complete =5, 
			Stop=6, 
			Release=7, 
		}

		#region Attributes

		public XMLAttributes SetAttributes( string processID, string activityName, XMLAttributes xmlAttributes, string sUser)
		{
			Response response = new Response();
			XMLActivity activity = new XMLActivity();

			activity.ProcessId = processID;
			activity.Name = activityName;

			// An empty attribute set returns null before any native call; xmlAttributes itself
			// must not be null, since Count is read on it.
			if (xmlAttributes.Count == 0) return null;

			// The activity XML carries only the process ID and name set above, and the attributes
			// go as a second XML string.
			string xmlAttributesResult = SetActivityAttributes( activity.GetXML(false,0), xmlAttributes.GetXML(false,0), sUser, ref response);

			if(response.iCode != WAPI.iNO_ERROR)
			{
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			}

			// A null or empty reply also yields null, so callers cannot tell it apart from an
			// empty input; only a non-empty reply is parsed into a new XMLAttributes.
			if((xmlAttributesResult != null) && (xmlAttributesResult.CompareTo(String.Empty)!=0))
			{
				XMLAttributes tmpAttrs = new XMLAttributes();
				tmpAttrs.Parse( xmlAttributesResult );
 
				return tmpAttrs;
			}

			return null;
		}
		
		//Restituisce gli attributi di una activity
		public XMLAttributes GetAttributes( string processID, string activityName, string user)
		{
			Response response = new Response();
			XMLActivity activity = new XMLActivity();

			activity.ProcessId = processID;
			activity.Name = activityName;

			// Unlike SetAttributes, the reply goes to Parse whatever its content, so this method
			// does not return null.
			string resultXml  = GetActivityAttributes( activity.GetXML(false,0), user, ref response);
			if(response.iCode != WAPI.iNO_ERROR)
			{
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			}
			XMLAttributes attrs = new XMLAttributes();
			attrs.Parse( resultXml );
			return attrs;
		}
		#endregion

	
		#region GetActivities
		public XMLActivities GetActivities(ActivityList listType, string processID, string user)
		{
			Response response = new Response();
			XMLActivities activities = new XMLActivities();

			string resultXml = String.Empty;
			
			// A null or empty processID selects a per-user list; for example, LockedByUser with no
			// process ID calls only getWorkItemListRunningNoNotify for that user.
			if ((processID == null) || (processID.Length==0))
			{
				switch(listType)
				{
					case ActivityList.AvailableByUser:
						resultXml = GetActivityList(user, ref response);
						break;
					case ActivityList.All:
						resultXml = GetAllActivityList(user, ref response);
						break;
					case ActivityList.VisibileByUser:
						resultXml = GetAllMyActivityList(user, ref response); 
						break;
					case ActivityList.LockedByUser:
						resultXml = GetWorkItemListRunningNoNotify(user, ref response);
						break;
					case ActivityList.Notifications:
						resultXml = GetWorkItemListByNotify(user, ref response);
						break;
				}
			}
			else
			{
				// With a process ID but no user, one call fetches the activities of the process;
				// with both, three calls run and their results are appended to one collection in
				// call order.
				if ((user == null) || (user.Length==0))
					resultXml = GetActivitiesByProcess(processID, ref response); 
				else
				{
					// The available activities of the process, then those of the user that are
					// not running, then those the user is running.
					resultXml = GetActivityListByProcess(processID, user, ref response);
					// Each result is checked and merged before the next call reuses the same
					// response, so a failing first call throws before the second runs and its
					// error code is not overwritten.
					AddActivities(activities, resultXml, response);
					resultXml = GetWorkItemListNoRunningByProcess(processID, user, ref response);
					AddActivities(activities, resultXml, response);
					resultXml = GetWorkItemListRunningByProcess(processID, user, ref response);
				}
			}

			AddActivities(activities, resultXml, response);
			
			return activities;
		}

		/// <summary>
		/// Turns a nonzero response code into a WAPIException, else adds the activities of resultXml.
		/// </summary>
		private static void AddActivities(XMLActivities activities, string resultXml, Response response)
		{
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);

			// The reply is parsed into a separate list and then copied, so activities already in
			// the target collection are kept and the new ones follow them.
			XMLActivities list = new XMLActivities();
			list.Parse( resultXml );
			foreach (XMLActivity activity in list)
				activities.Add(activity);
		}
		#endregion

		#region Play an Activity...
		public void PlayActivity(string processId, string activityName, string user, ActivityOperation operation, string resultCode)
		{
			Response response = new Response();
			XMLActivity xmlActivity = new XMLActivity();

			xmlActivity.ProcessId = processId;
			xmlActivity.Name = activityName;

			string xmlActivityStr = xmlActivity.GetXML(false, 0);
			
			switch (operation)
			{
				case ActivityOperation.Acquire: // acquire
					AcquireActivity(xmlActivityStr, user, ref response);
					break;
				case ActivityOperation.Assign: // Assign
					AssignActivity(xmlActivityStr, user, ref response);
					break;
				case ActivityOperation.ReAssign: // ReAssign
					ReassignWorkItem(xmlActivityStr, user, ref response);
					break;
				case ActivityOperation.Lock: // Do
					DoWorkItem(xmlActivityStr, user, ref response);
					break;
				// resultCode reaches only the two complete operations; every other case ignores
				// it.
				case ActivityOperation.CompleteAsynch: // Complete
					CompleteWorkItem(xmlActivityStr, user, resultCode, ref response);
					break;
				case ActivityOperation.Complete: // Complete
					CompleteWorkItemSynch(xmlActivityStr, user, resultCode, ref response);
					break;
				case ActivityOperation.Stop: // Stop
					StopWorkItem(xmlActivityStr, user, ref response); 
					break;
				// Release is the one operation that does not send the user.
				case ActivityOperation.Release: // Release
					ReleaseWorkItem(xmlActivityStr, ref response);
					break;
			}

			// An operation value outside the enum matches no case, so no native call is made and
			// only the untouched response is checked here.
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);	
		}
		#endregion
	}
}
