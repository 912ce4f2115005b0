namespace Scenario.WAPI
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// 	Log class for Web API
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// These numbers go to the native logger unchanged as the trace level, so renumbering a
		/// member changes what the native side receives.
		/// </summary>
		public enum Level
		{
			/// <summary>
			/// 	Kind of critic error
			/// </summary>
			FATAL			=1,
			/// <summary>
			/// 	Common error
			/// </summary>
			ERROR			=2,
			/// <summary>
			/// 	Only warning 
			/// </summary>
			WARNING			=3,
			/// <summary>
			/// 	General info
			/// </summary>
			INFO			=4,
			/// <summary>
			/// 	General debug (no use in Web API)
			/// </summary>
			DEBUG			=5,
			/// <summary>
			/// 	Track codepath (what call what)
			/// </summary>
			CODEPATH		=6,
			/// <summary>
			/// 	Track codeflow (start/end block)
			/// </summary>
			CODEBLOCK		=7
		};
	
		#region	CONSTRUCTOR
		public Logger()
		{
		}
		#endregion	//CONSTRUCTOR

		#region	PRIVATE FUNCTIONS
	
		[DllImport("WAPI.dll")]
		private static extern IntPtr LoggerLevel	(
														string sLog, 
														int iTraceLevel
														);

		#endregion	//PRIVATE FUNCTIONS
		

		#region	STATIC FUNCTIONS
	
		/// <summary>
		/// The level is passed as its enum number, for example WARNING becomes 3. The pointer the
		/// native call returns is ignored.
		/// </summary>
		private static void Log	(
									Level	level,
									string	sLog
								)
		{
			LoggerLevel	(sLog, (int)level);		
		}	

		#endregion	//STATIC FUNCTIONS

	
	}
}
