namespace Scenario.WAPI.Exception
{
	/// <summary>
	/// A failed WAPI call, with the message of the native engine.
	/// </summary>
	public class WAPIException : System.Exception
	{
		public WAPIException()
		{
		}

		public WAPIException(int iCode, string sMsg) : base(sMsg)
		{
		}

		public WAPIException(Response response) : this(response.iCode, response.sMsg)
		{
		}
	}
}
