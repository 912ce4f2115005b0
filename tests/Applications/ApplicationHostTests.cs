/*
 * Tests ApplicationHelper.StartUp by writing request lines to a temp file that becomes standard
 * input and reading the replies from a temp file that becomes standard output, both swapped in
 * through libc dup and dup2 and restored afterwards.
 */
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using NUnit.Framework;
using Scenario.Applications;

namespace Scenario.Tests.Applications
{
	public class ApplicationHostTests
	{
		[DllImport("libc")] static extern int dup(int fd);
		[DllImport("libc")] static extern int dup2(int fd, int fd2);
		[DllImport("libc")] static extern int open(string sPath, int iFlags);
		[DllImport("libc")] static extern int close(int fd);

		/// <summary>
		/// A request for the Calc application naming the callback sName.
		/// </summary>
		static string Call(string sName)
		{
			return "<Function Name=\"" + sName + "\" Type=\"\"><Application>Calc</Application></Function>";
		}

		// The stand-in serves the process's own fd 0 and 1: point them at temp files while StartUp runs.
		static string[] Serve(ApplicationHelper helper, params string[] vCalls)
		{
			string sIn = Path.GetTempFileName(), sOut = Path.GetTempFileName();
			File.WriteAllText(sIn, string.Join("\n", vCalls) + "\n");
			// dup keeps the real fds 0 and 1 so the finally block can restore them; open flags 0
			// and 1 are read-only and write-only.
			int iIn = dup(0), iOut = dup(1), fIn = open(sIn, 0), fOut = open(sOut, 1);
			dup2(fIn, 0);
			dup2(fOut, 1);
			try { helper.StartUp("Calc"); }
			finally
			{
				dup2(iIn, 0);
				dup2(iOut, 1);
				foreach (int fd in new[] { iIn, iOut, fIn, fOut }) close(fd);
				// Disposed in finally so the helper is released even when StartUp throws.
				helper.Dispose();
			}
			string[] vOut = File.ReadAllLines(sOut);
			File.Delete(sIn);
			File.Delete(sOut);
			return vOut;
		}

		[Test]
		public void StartUpDispatchesEachCallToItsCallback()
		{
			ArrayList vGot = new ArrayList();
			ApplicationHelper helper = new ApplicationHelper();
			helper.AddCallBack(s => { vGot.Add(s); return "sum"; }, "Sum");
			helper.AddCallBack(s => { vGot.Add(s); return "concat"; }, "Concat");
			// Replies come in request order, not in the order the callbacks were added, and each
			// callback receives its whole request line.
			Assert.That(Serve(helper, Call("Concat"), Call("Sum")), Is.EqualTo(new[] { "concat", "sum" }));
			Assert.That(vGot, Is.EqualTo(new[] { Call("Concat"), Call("Sum") }));
		}
	}
}
