/*
 * Checks that ApplicationHelper splits a function call's XML into input values and output slots,
 * keyed by parameter name. It also checks that the response it builds parses back with the given
 * code, message and outputs.
 */
using System;
using System.Collections;
using NUnit.Framework;
using Scenario.Applications;
using Scenario.WorkflowEngine.DataModel.Common;
using Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData;

namespace Scenario.Tests.Model
{
	public class ApplicationHelperTests
	{
		/// <summary>
		/// Builds a Sum call with input a=1, a second input named by the argument with value 2, and
		/// one empty output sum.
		/// </summary>
		static string Call(string sSecondInput)
		{
			return "<Function Name=\"Sum\" Type=\"\"><Application>Calc</Application><Parameters>"
				+ "<Parameter Name=\"a\">1</Parameter><Parameter Name=\"" + sSecondInput + "\">2</Parameter></Parameters>"
				+ "<Result Code=\"0\"><Message></Message><Parameters><Parameter Name=\"sum\"></Parameter></Parameters></Result></Function>";
		}

		[Test]
		public void ExploreSignatureThenComposeResponse()
		{
			XMLApplicationFunction vFunction;
			Hashtable vIn, vOut;
			ApplicationHelper.ExploreSignature(Call("b"), out vFunction, out vIn, out vOut);
			Assert.That(vIn["a"] + "," + vIn["b"], Is.EqualTo("1,2"));
			Assert.That(vOut.Count, Is.EqualTo(1));

			vOut["sum"] = "3";
			XMLApplicationFunctionResult vResult = new XMLApplicationFunctionResult();
			vResult.Parse(ApplicationHelper.ComposeResponse(vFunction, 5, "done", vOut));
			Assert.That(vResult.Code, Is.EqualTo(5));
			Assert.That(vResult.Message, Is.EqualTo("done"));
			Assert.That(((XMLFormalParameter)vResult.XMLFormalParameters[0]).Value, Is.EqualTo("3"));
		}

		[Test]
		public void DuplicateParameterNameThrows()
		{
			XMLApplicationFunction vFunction;
			Hashtable vIn, vOut;
			// Naming both inputs a must make ExploreSignature throw ArgumentException.
			Assert.Throws<ArgumentException>(() => ApplicationHelper.ExploreSignature(Call("a"), out vFunction, out vIn, out vOut));
		}
	}
}
