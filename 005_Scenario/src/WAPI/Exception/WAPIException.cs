namespace Scenario.WAPI.Exception
{
	/// <summary>
	/// A failed WAPI call: the response code and message of the native engine.
	/// </summary>
	public class WAPIException : System.Exception
	{
		private int iCode;

		public WAPIException()
		{
		}

		public WAPIException(int iCode, string sMsg) : base(sMsg)
		{
			this.iCode = iCode;
		}

		public WAPIException(Response response) : this(response.iCode, response.sMsg)
		{
		}

		public int Code
		{
			get { return iCode; }
		}
	}
}
