/*
 * Checks that XOR256Stream encryption is reversed by decryption with the same key, for a string
 * and for a file.
 */
using System.IO;
using bOS.Crypto;
using NUnit.Framework;

namespace Scenario.Tests.bOS
{
	public class XOR256StreamTests
	{
		[Test]
		public void StringRoundTrip()
		{
			string sHex = XOR256Stream.EncryptString("key", "Hello, world");
			// Twelve input characters give 24 lowercase hex digits, two per byte.
			Assert.That(sHex, Does.Match("^[0-9a-f]{24}$"));
			Assert.That(XOR256Stream.DecryptString("key", sHex), Is.EqualTo("Hello, world"));
		}

		[Test]
		public void FileRoundTrip()
		{
			string sIn = Path.GetTempFileName(), sEnc = sIn + ".enc", sDec = sIn + ".dec";
			byte[] data = new byte[1000];
			// The cast wraps i * 7 modulo 256; since 7 is odd, 1000 steps cover every byte value.
			for(int i = 0; i < data.Length; i++) data[i] = (byte)(i * 7);
			File.WriteAllBytes(sIn, data);
			// Both file calls return 0 on success.
			Assert.That(XOR256Stream.EncryptFile("key", sIn, sEnc), Is.EqualTo(0));
			Assert.That(File.ReadAllBytes(sEnc), Is.Not.EqualTo(data));
			Assert.That(XOR256Stream.DecryptFile("key", sEnc, sDec), Is.EqualTo(0));
			Assert.That(File.ReadAllBytes(sDec), Is.EqualTo(data));
		}
	}
}
