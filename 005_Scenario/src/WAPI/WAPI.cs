namespace Scenario.WAPI
{
	/// <summary>
	/// Status codes of the WAPI responses.
	/// </summary>
	public class WAPI
	{
		public const int iNO_ERROR = 0;
	}
}
