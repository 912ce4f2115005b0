/*
 * Starts programs through the operating-system shell, with a normal visible window and no
 * redirected streams. It also finds and kills running processes by name. The single-instance Start
 * overload calls IsRunning before launching.
 */
using System.Diagnostics;

namespace bOS.Microsoft.Windows
{
	public class ProcessHandler
	{
		public ProcessHandler()
		{

		}

		/// <summary>
		/// Passes sArguments on the command line. Because UseShellExecute is true, sProcessFile can
		/// also be a document, which the shell opens with its associated program.
		/// </summary>
		public static void Start(string sProcessFile, string sWorkingDirectory, string sArguments)
		{
			ProcessStartInfo psi = new ProcessStartInfo(sProcessFile);
			psi.UseShellExecute = true;
			psi.RedirectStandardOutput = false;
			psi.RedirectStandardInput = false;
			psi.RedirectStandardError = false;
			psi.WorkingDirectory = sWorkingDirectory;
			psi.CreateNoWindow = false;
			psi.WindowStyle = ProcessWindowStyle.Normal;
			psi.Arguments = sArguments;

			// Null when the shell hands the file to a process that is already running.
			Process proc = Process.Start(psi);
			if (proc != null)
				proc.EnableRaisingEvents = false;
		}

		/// <summary>
		/// sProcessName is the name GetProcessesByName matches, which is the executable name
		/// without ".exe". If any process with that name exists and bOneInstance is set, nothing is
		/// started.
		/// </summary>
		public static void Start(string sProcessName, string sProcessFile, string sWorkingDirectory, bool bOneInstance)
		{
			if(bOneInstance && IsRunning(sProcessName))
				return;

			ProcessStartInfo psi = new ProcessStartInfo(sProcessFile);
			psi.UseShellExecute = true;
			psi.RedirectStandardOutput = false;
			psi.RedirectStandardInput = false;
			psi.RedirectStandardError = false;
			psi.WorkingDirectory = sWorkingDirectory;
			psi.CreateNoWindow = false;
			psi.WindowStyle = ProcessWindowStyle.Normal;

			Process proc = Process.Start(psi);
			if (proc != null)
				proc.EnableRaisingEvents = false;
		}

		public static bool Kill(string sProcessName, bool bAll)
		{
			Process[] myProcesses = Process.GetProcessesByName(sProcessName);
			// GetUpperBound(0) is Length - 1, so it is -1 when no process matches.
			int iUpperBound = myProcesses.GetUpperBound(0);

			if (iUpperBound < 0)
			{
				return false;
			}

			// When bAll is false, only the first process in the returned array is killed.
			if (!bAll)
				iUpperBound = 0;

			for (int i = 0; i <= iUpperBound; ++i)
			{
				myProcesses[i].Kill();
			}

			return true;
		} 

		/// <summary>
		/// Returns true if at least one process with this name is running.
		/// </summary>
		public static bool IsRunning( string sProcessName)
		{
			
			Process[] myProcesses = Process.GetProcessesByName(sProcessName);
			int iUpperBound = myProcesses.GetUpperBound(0);

			if (iUpperBound >= 0)
				return true;

			return false;
		}
	}

}
