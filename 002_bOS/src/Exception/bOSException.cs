/*
 * Exception that carries its own message text and an integer error code. The code is 0 when only a
 * message is given, and Message returns the stored text.
 */
using System;

namespace bOS.Exception
{
	public class bOSException: System.Exception
	{
		private string	sMessage;
		private int		iErrorCode;

		public bOSException(string sMsg)
		{
			sMessage = sMsg;
			iErrorCode = 0;
		}

		public bOSException(int iError, string sMsg)
		{
			sMessage = sMsg;
			iErrorCode = iError;
		}

		public int	ErrorCode
		{
			get
			{
				return iErrorCode;
			}
		}

		public override string Message
		{
			get
			{
				return sMessage;
			}
		}
	}
}
