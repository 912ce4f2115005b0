using System;
using System.IO;
using bOS.Crypto;
using bOS.DB;
using bOS.IO;

namespace bOS.Example
{
	/// <summary>
	/// bOS.Example.exe [file]: counts its runs, reads the file (default: a sample written to the temp folder) and
	/// encrypts and decrypts its text and the file itself. Counter and output files go to the temp folder.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			string sTemp = Path.GetTempPath();
			string sKey = "bOS example key";
			Counter counter = new Counter(Path.Combine(sTemp, "bOS.Example.counter"));
			Console.WriteLine("Run " + counter.Increment() + " (counted in " + counter.FileName + ")");

			string sFile = args.Length > 0 ? args[0] : Path.Combine(sTemp, "bOS.Example.txt");
			if(args.Length == 0)
				File.WriteAllText(sFile, "Hello from the bOS example");
			string sText = FileSystem.GetFileContent(sFile, true);
			Console.WriteLine("Read " + sFile + ": " + sText);

			string sHex = XOR256Stream.EncryptString(sKey, sText);
			Console.WriteLine("Encrypted text: " + sHex);
			Console.WriteLine("Decrypted text: " + XOR256Stream.DecryptString(sKey, sHex));

			string sEnc = Path.Combine(sTemp, "bOS.Example.enc"), sDec = Path.Combine(sTemp, "bOS.Example.dec");
			int iEnc = XOR256Stream.EncryptFile(sKey, sFile, sEnc);
			int iDec = XOR256Stream.DecryptFile(sKey, sEnc, sDec);
			bool bSame = File.ReadAllText(sDec) == File.ReadAllText(sFile);
			Console.WriteLine("Encrypted file to " + sEnc + " (" + iEnc + "), decrypted to " + sDec + " (" + iDec + "), same as input: " + bSame);
		}
	}
}
