/*
 * Declares P/Invoke entry points into the native bOS.dll that encrypt and decrypt files and
 * strings with a string key. The managed class has no logic of its own; the int results of the
 * file functions and the returned strings come straight from the native code.
 */
using System.Runtime.InteropServices;

namespace bOS.Crypto
{
	public class XOR256Stream
	{
		[DllImport("bOS.dll", EntryPoint = "XOR256Stream_EncryptFile")]
		public static extern int	EncryptFile(string sKey, string sFileIn, string sFileOut);

		[DllImport("bOS.dll", EntryPoint = "XOR256Stream_DecryptFile")]
		public static extern int	DecryptFile(string sKey, string sFileIn, string sFileOut);

		[DllImport("bOS.dll", EntryPoint = "XOR256Stream_Encrypt")]
		public static extern string	EncryptString(string sKey, string sStringIn);

		[DllImport("bOS.dll", EntryPoint = "XOR256Stream_Decrypt")]
		public static extern string	DecryptString(string sKey, string sStringIn);

		public XOR256Stream()
		{
		}
	}
}
