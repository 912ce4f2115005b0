using System;
using System.IO;
using System.Linq;
using System.Threading;
using bOS.Microsoft.Windows;
using NUnit.Framework;

namespace Scenario.Tests.bOS
{
	public class ProcessHandlerTests
	{
		[Test]
		public void StartIsRunningKill()
		{
			// A copy of sleep under a name no other process has, so Kill by name hits only ours.
			string sDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			string sName = "bos" + Path.GetRandomFileName().Substring(0, 8);
			File.Copy(Environment.GetEnvironmentVariable("PATH").Split(':').Select(p => Path.Combine(p, "sleep")).First(File.Exists), Path.Combine(sDir, sName));
			Assert.That(ProcessHandler.IsRunning(sName), Is.False);
			Assert.That(ProcessHandler.Kill(sName, true), Is.False);

			ProcessHandler.Start(Path.Combine(sDir, sName), sDir, "30");
			// The new process takes its name when it has loaded the program, a moment after Start.
			for (int i = 0; i < 50 && !ProcessHandler.IsRunning(sName); i++) Thread.Sleep(100);
			Assert.That(ProcessHandler.IsRunning(sName), Is.True);
			Assert.That(ProcessHandler.Kill(sName, false), Is.True);
			for (int i = 0; i < 50 && ProcessHandler.IsRunning(sName); i++) Thread.Sleep(100);
			Assert.That(ProcessHandler.IsRunning(sName), Is.False);
			Directory.Delete(sDir, true);
		}
	}
}
