/*
 * Wraps the native WAPI.dll process calls in managed methods that list templates and instances,
 * create and start instances, and set process attributes. Every method follows the same path. It
 * allocates a fresh Response, passes it by ref to the native entry point and compares its iCode
 * with WAPI.iNO_ERROR. On any other code it throws WAPIException with that code and message. On
 * success it parses the returned XML into a data-model object or returns the text as it came. The
 * class keeps no fields, so calls share no state.
 */
namespace Scenario.WAPI
{
	using System;
	using System.Runtime.InteropServices;

	using Scenario.WorkflowEngine.DataModel.WorkflowProcesses;
	using Scenario.WorkflowEngine.DataModel.WorkflowRelevantData;

	/// <summary>
	/// Wraps the native WAPI process calls: templates, process instances and their attributes.
	/// Process ids travel as text; a nonzero response code becomes a WAPIException.
	/// </summary>
	public class ProcessHelper
	{
		#region Private DLL Import
		/// <summary>
		/// Each entry point reports success or failure only through the Response passed by ref.
		/// String arguments are marshalled as ANSI, and returned strings are marshalled as LPStr,
		/// so callers receive an ordinary managed string.
		/// </summary>
		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkflowsTemplate")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetTemplates(ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="createWorkflowInstance")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string CreateInstance(string sName, ref Response response);

		/// <summary>
		/// The start and set calls return nothing, so the Response is the only sign of whether they
		/// worked.
		/// </summary>
		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="startWorkflowInstance")]
		private static extern void StartInstance(string processID, string xmlAttributes, bool bSynch, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="startWorkflow")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string Start(string sName, string xmlAttributes, bool bSynch, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkflowInstance")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetInstance(string processID, ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getWorkflowInstances")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetInstances(ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="setProcessAttributes")]
		private static extern void SetProcessAttributes(string processID, string xmlAttributes, ref Response response);
		#endregion

		public XMLWorkflows GetWorkflowsTemplate()
		{
			Response response = new Response();
			string resultXml = GetTemplates(ref response);
			// The status is checked before parsing, so text returned alongside an error code is
			// never handed to Parse.
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			XMLWorkflows workflows = new XMLWorkflows();
			workflows.Parse(resultXml);
			return workflows;
		}

		/// <summary>
		/// The new instance comes back with its ProcessId and its attributes, not yet started.
		/// </summary>
		public XMLWorkflow CreateWorkflowInstance(string sName)
		{
			Response response = new Response();
			// The returned XML holds the created instance. Its ProcessId is what
			// StartWorkflowInstance later expects.
			string resultXml = CreateInstance(sName, ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			XMLWorkflow workflow = new XMLWorkflow();
			workflow.Parse(resultXml);
			return workflow;
		}

		public void StartWorkflowInstance(string processID, XMLAttributes xmlAttributes, bool bSynch)
		{
			Response response = new Response();
			// A null attribute set reaches the engine as a null string rather than as empty XML.
			// Otherwise the set is serialised with GetXML(false,0), the same arguments every call
			// here uses.
			StartInstance(processID, xmlAttributes == null ? null : xmlAttributes.GetXML(false,0), bSynch, ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
		}

		/// <summary>
		/// Creates and starts an instance of the template; returns the new process id.
		/// </summary>
		public string StartWorkflow(string sName, XMLAttributes xmlAttributes, bool bSynch)
		{
			Response response = new Response();
			string processID = Start(sName, xmlAttributes == null ? null : xmlAttributes.GetXML(false,0), bSynch, ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			// The id is returned exactly as the engine produced it, without parsing or checking.
			return processID;
		}

		public XMLWorkflow GetWorkflowInstance(string processID)
		{
			Response response = new Response();
			// The id is passed through as given, so an unknown id surfaces only as a nonzero code
			// from the engine.
			string resultXml = GetInstance(processID, ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			XMLWorkflow workflow = new XMLWorkflow();
			workflow.Parse(resultXml);
			return workflow;
		}

		public XMLWorkflows GetWorkflowInstances()
		{
			Response response = new Response();
			string resultXml = GetInstances(ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			XMLWorkflows workflows = new XMLWorkflows();
			workflows.Parse(resultXml);
			return workflows;
		}

		/// <summary>
		/// Each attribute replaces the process attribute of the same name, or is added.
		/// </summary>
		public void SetAttributes(string processID, XMLAttributes xmlAttributes)
		{
			Response response = new Response();
			// Unlike the start calls, this one calls GetXML directly, so xmlAttributes must not be
			// null here.
			SetProcessAttributes(processID, xmlAttributes.GetXML(false,0), ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
		}
	}
}
