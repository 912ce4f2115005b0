/*
 * Returns one of two folder paths from WAPI.dll, chosen by FolderType, and turns a non-zero status
 * code in the response into a WAPIException.
 */
namespace Scenario.WAPI 
{
	using Scenario.WAPI.Exception;
	using System.Runtime.InteropServices;

	public class FolderHelper
	{
		[DllImport("WAPI.dll", CharSet=CharSet.Ansi)]
		[return:MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetCheckListFolder(ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi)]
		[return:MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetScenarioExecutionDirectory(ref Response response);

		public string GetFolder(FolderType type)
		{
			Response response = new Response();
			string sFolder;
			
			// Any value other than CheckList or Execution throws a WAPIException with no code or
			// message before any native call runs.
			switch (type)
			{
				case FolderType.CheckList:
					sFolder = GetCheckListFolder(ref response);
					break;

				case FolderType.Execution:
					sFolder = GetScenarioExecutionDirectory(ref response);
					break;
				default:
					WAPIException wapiException = new WAPIException();
					throw (wapiException);
			}

			// The path is returned only when the native call leaves iNO_ERROR.
			if (response.iCode != WAPI.iNO_ERROR)
				throw new WAPIException(response.iCode, response.sMsg);
			return sFolder;
		}

		#region CONSTANTS

		public enum FolderType
		{
			CheckList = 0,
			Execution = 1
		};


		#endregion
	}
}
