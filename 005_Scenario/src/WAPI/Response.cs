using System;
using System.Runtime.Remoting;

namespace Scenario.WAPI
{
	/// <summary>
	/// Structure to retrieve errors
	/// </summary>
	public struct Response
	{
		/// <summary>
		/// The meaning of each code is decided by whatever fills the struct; nothing here checks
		/// its range.
		/// </summary>
		public int iCode;
		public string sMsg;
	}
}
