/*
 * Each test gets a fresh random temp directory, which is deleted with its contents afterwards. The
 * Counter tests check that it resumes from the last line of its file and creates a missing file
 * holding 0. They also check that it writes each new value back and throws on a failed write
 * rather than repeat a value. One test increments from a second thread while counters for other
 * files are built. The FileSystem tests cover trimming and the empty and missing file errors.
 */
using System;
using System.IO;
using System.Threading;
using bOS.DB;
using bOS.IO;
using NUnit.Framework;

namespace Scenario.Tests.bOS
{
	public class IOTests
	{
		string sDir;

		[SetUp] public void SetUp() { sDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName; }
		[TearDown] public void TearDown() { Directory.Delete(sDir, true); }

		[Test]
		public void CounterStartsFromLastLine()
		{
			string sFile = Path.Combine(sDir, "counter.txt");
			File.WriteAllText(sFile, "3\n7\n");
			Assert.That(new Counter(sFile).Increment(), Is.EqualTo(8));
			Assert.That(File.ReadAllText(sFile).Trim(), Is.EqualTo("8"));
		}

		[Test]
		public void CounterCreatesMissingFileAndPersists()
		{
			string sFile = Path.Combine(sDir, "counter.txt");
			Counter counter = new Counter(sFile);
			Assert.That(File.ReadAllText(sFile).Trim(), Is.EqualTo("0"));
			Assert.That(counter.Increment(), Is.EqualTo(1));
			Assert.That(counter.Increment(), Is.EqualTo(2));
			Assert.That(new Counter(sFile).Increment(), Is.EqualTo(3));

			// A write that fails throws, and does not hand out the old value again.
			File.Delete(sFile);
			// A directory with the counter's file name makes the next write fail.
			Directory.CreateDirectory(sFile);
			Assert.That(() => counter.Increment(), Throws.Exception);
		}

		[Test]
		public void CounterIncrementsWhileAnotherCounterIsMade()
		{
			Counter counter = new Counter(Path.Combine(sDir, "counter.txt"));
			Exception error = null;
			Thread thread = new Thread(() => { try { for (int i = 0; i < 300; i++) counter.Increment(); } catch (Exception e) { error = e; } });
			thread.Start();
			// Counters for other files are built for as long as the worker runs, so construction
			// overlaps its increments.
			for (int i = 0; thread.IsAlive; i++)
				new Counter(Path.Combine(sDir, "other" + i + ".txt"));
			thread.Join();
			Assert.That(error, Is.Null);
			// 300 increments by the worker plus this one give 301 only if none was lost.
			Assert.That(counter.Increment(), Is.EqualTo(301));
		}

		[Test]
		public void GetFileContent()
		{
			string sFile = Path.Combine(sDir, "content.txt");
			File.WriteAllText(sFile, "  text \n");
			Assert.That(FileSystem.GetFileContent(sFile, true), Is.EqualTo("text"));
			Assert.That(FileSystem.GetFileContent(sFile, false), Is.EqualTo("  text \n"));
		}

		[Test]
		public void GetFileContentErrors()
		{
			string sBlank = Path.Combine(sDir, "blank.txt"), sEmpty = Path.Combine(sDir, "empty.txt");
			File.WriteAllText(sBlank, " \n");
			File.WriteAllText(sEmpty, "");
			// Trimmed, the blank content leaves nothing and counts as empty; untrimmed, the same
			// file comes back as is.
			Assert.That(Assert.Throws<Exception>(() => FileSystem.GetFileContent(sBlank, true)).Message, Is.EqualTo("file is empty"));
			Assert.That(FileSystem.GetFileContent(sBlank, false), Is.EqualTo(" \n"));
			Assert.That(Assert.Throws<Exception>(() => FileSystem.GetFileContent(sEmpty, false)).Message, Is.EqualTo("file is empty"));
			Assert.That(Assert.Throws<Exception>(() => FileSystem.GetFileContent(Path.Combine(sDir, "missing.txt"), false)).Message, Is.EqualTo("file does not exist"));
		}
	}
}
