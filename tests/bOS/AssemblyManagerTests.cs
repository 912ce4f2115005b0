/*
 * Tests AssemblyManager against this test assembly: its static methods serve as script entry
 * points and its nested classes as InvokeMethod targets. RunScript should return an int entry
 * point's value and -1 for a void one after running it, and should throw AssemblyError for an
 * unknown name. InvokeMethod is called with the file path and type name, and the Accumulator calls
 * show an instance is kept per class.
 */
using bOS.CLR;
using NUnit.Framework;

namespace Scenario.Tests.bOS
{
	public class AssemblyManagerTests
	{
		// Entry points and a stateful class reached through this test assembly itself.
		public static bool bVoidRan;
		public static int ScriptReturnsInt() { return 42; }
		public static void ScriptReturnsVoid() { bVoidRan = true; }

		public class Accumulator
		{
			/// <summary>
			/// 2 then 3 give 5 only if the same Accumulator object serves both calls.
			/// </summary>
			int iTotal;
			public int Add(int iValue) { iTotal += iValue; return iTotal; }
		}

		public class Doubler
		{
			public int Twice(int iValue) { return 2 * iValue; }
		}

		[Test]
		public void RunScript()
		{
			Assert.That(AssemblyManager.RunScript(typeof(AssemblyManagerTests).Assembly, "ScriptReturnsInt"), Is.EqualTo(42));
			Assert.That(AssemblyManager.RunScript(typeof(AssemblyManagerTests).Assembly, "ScriptReturnsVoid"), Is.EqualTo(-1));
			Assert.That(bVoidRan, Is.True);
		}

		[Test]
		public void RunScriptMissingEntryPoint()
		{
			Assert.Throws<AssemblyError>(() => AssemblyManager.RunScript(typeof(AssemblyManagerTests).Assembly, "NoSuchEntryPoint"));
		}

		[Test]
		public void InvokeMethodKeepsInstance()
		{
			string sPath = typeof(Accumulator).Assembly.Location;
			Assert.That(AssemblyManager.InvokeMethod(sPath, typeof(Accumulator).FullName, "Add", new object[] { 2 }), Is.EqualTo(2));
			Assert.That(AssemblyManager.InvokeMethod(sPath, typeof(Accumulator).FullName, "Add", new object[] { 3 }), Is.EqualTo(5));
			// Another class of the same assembly gets an instance of its own.
			Assert.That(AssemblyManager.InvokeMethod(sPath, typeof(Doubler).FullName, "Twice", new object[] { 4 }), Is.EqualTo(8));
		}
	}
}
