using System;
using System.Collections;
using System.Globalization;
using Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData;

namespace Scenario.Applications.Example
{
	/// <summary>
	/// Scenario.Applications.Example.exe: the application "Calc" with one primitive, "Sum", which adds its input
	/// parameters and answers the sum in its output parameters. Function calls come one a line on standard input.
	/// </summary>
	class Program
	{
		static string Sum(string sFunction)
		{
			XMLApplicationFunction oFunction;
			Hashtable vIn, vOut;
			ApplicationHelper.ExploreSignature(sFunction, out oFunction, out vIn, out vOut);
			decimal dSum = 0;
			foreach (string sValue in vIn.Values)
				dSum += decimal.Parse(sValue, CultureInfo.InvariantCulture);
			foreach (string sName in new ArrayList(vOut.Keys))
				vOut[sName] = dSum.ToString(CultureInfo.InvariantCulture);
			return ApplicationHelper.ComposeResponse(oFunction, 0, "OK", vOut);
		}

		static void Main()
		{
			ApplicationHelper helper = new ApplicationHelper();
			helper.AddCallBack(new CallBack(Sum), "Sum");
			helper.StartUp("Calc");
			helper.Dispose();
		}
	}
}
