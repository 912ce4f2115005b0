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
			
			switch (type)
			{
				case FolderType.CheckList:
					return GetCheckListFolder(ref response);

				case FolderType.Execution:
					return GetScenarioExecutionDirectory(ref response);
				default:
					WAPIException wapiException = new WAPIException();
					throw (wapiException);
			}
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
