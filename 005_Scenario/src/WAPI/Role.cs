/*
 * Decides whether a user holds a grant of a given type. It checks the grant's own user list first,
 * then fetches each role the grant names through the native getRolesBykey call and parses that
 * role's user list.
 */
namespace Scenario.WAPI
{
	using System;
	using System.Runtime.InteropServices;
	using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;
	using Scenario.WorkflowEngine.DataModel.Common;
	using Scenario.WorkflowEngine.DataModel.Exception;	

	public class Role
	{
		#region PRIVATE FUNCTIONS

		[DllImport("WAPI.Dll", EntryPoint="getRoles", CharSet=CharSet.Ansi)] 
		[return:MarshalAs(UnmanagedType.LPStr)]
		static extern string GetRoles (ref Response response);

		[DllImport("WAPI.Dll", EntryPoint="getRolesBykey", CharSet=CharSet.Ansi)] 
		[return:MarshalAs(UnmanagedType.LPStr)]
		static extern string GetRolesByKey (string sRoleKey, ref Response response);

		[DllImport("WAPI.Dll", EntryPoint="createRole")]
		static extern void CreateRole (string sRole, ref Response response);		
		
		[DllImport("WAPI.Dll", EntryPoint="updateRole")]
		static extern void UpdateRole (string sRole, ref Response response);		
		
		[DllImport("WAPI.Dll", EntryPoint="deleteRole")]
		static extern void DeleteRole (string sRoleKey, ref Response response);

		[DllImport("WAPI.Dll", EntryPoint="addUserToRole")]
		static extern void AddUserToRole (string sUser, string sRoleKey, ref Response response);
		
		[DllImport("WAPI.Dll", EntryPoint="removeUserFromRole")]
		static extern void RemoveUserFromRole (string User, string sRoleKey, ref Response response);

		[DllImport("WAPI.Dll", EntryPoint="getRolesByUser", CharSet=CharSet.Ansi)] 
		[return:MarshalAs(UnmanagedType.LPStr)]
		static extern string GetRolesByUser (string sUserKey, ref Response response);

		#endregion //PRIVATE FUNCTIONS

		#region PUBLIC METHODS

		public static bool CheckGrant (XMLGrants xmlGrants, string sUser, string sGrantType)
		{
			XMLGrant vGrant = null;
			bool bGranted = true;
			bool bGrantedEnable = false;

			// Grants of other types are ignored, so if no grant matches sGrantType the method
			// falls through to its final test and returns true.
			for (int i=0; i< xmlGrants.Count; i++)
			{
				vGrant = (XMLGrant)xmlGrants[i];
				if (vGrant.Type == sGrantType)
				{
					// The Enabled text must be exactly "YES"; any other value, including empty,
					// takes the disabled branch.
					if (vGrant.Enabled == "YES")
					{
						try
						{
							// GetUser throws UserNotFound when the user is absent, so reaching the
							// return means a direct listing grants access at once.
							vGrant.XMLUsers.GetUser(sUser);
							return true;
						}
						catch (UserNotFound)
						{
							bool bNotFound=true;
							XMLRole vRole = null;
							for (int j=0; j<vGrant.XMLRoles.Count; j++)
							{
								vRole = (XMLRole)vGrant.XMLRoles[j];
								Response response = new Response();
								string strRole = GetRolesByKey(vRole.Key, ref response);
								// A role whose lookup returns an error code is skipped, the same
								// as a role that does not list the user.
								if (response.iCode == WAPI.iNO_ERROR)
								{
									XMLRole xmlRole = new XMLRole();
									xmlRole.Parse (strRole);
									try 
									{
										xmlRole.XMLUsers.GetUser(sUser);
										bGranted = true;
										bNotFound = false;
									}
									catch (UserNotFound)
									{
									}
								}
							}
							// An enabled grant whose users and roles all miss the user denies at
							// once; a role match only lets the loop go on to later grants.
							if (bNotFound)
								return false;
						}
					}
					else
					{
						try
						{
							vGrant.XMLUsers.GetUser(sUser);
							// Being listed directly on a disabled grant denies at once.
							return false;
						}
						catch (UserNotFound)
						{
							XMLRole vRole = null;
							for (int j=0; j<vGrant.XMLRoles.Count; j++)
							{
								vRole = (XMLRole)vGrant.XMLRoles[j];
								Response response = new Response();
								string strRole = GetRolesByKey(vRole.Key, ref response);
								if (response.iCode == WAPI.iNO_ERROR)
								{
									XMLRole xmlRole = new XMLRole();
									xmlRole.Parse (strRole);
									try 
									{
										xmlRole.XMLUsers.GetUser(sUser);
										// A role match on a disabled grant does not return; it is
										// remembered, and later grants are still examined.
										bGrantedEnable = true;
									}
									catch (UserNotFound)
									{
									}
								}
							}
						}
					}
				}
			}
			// bGranted starts true and is only ever set to true, so the result is true unless a
			// disabled grant matched through a role. Example: an enabled grant matched via role
			// R1, then a disabled grant matched via role R2, gives false.
			if (bGranted && !bGrantedEnable)
				return true;
			else
				return false;
		}

		#endregion //PUBLIC METHODS
		
	
	
	}
}
