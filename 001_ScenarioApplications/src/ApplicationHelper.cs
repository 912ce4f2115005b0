/*
 * Wraps a native helper object through P/Invoke and turns the XML text of a function call into
 * name/value tables and back. The constructor creates the native instance, and every instance
 * method then passes that handle to the matching native export until Dispose releases it.
 * AddCallBack hands native code a managed delegate for a primitive name. ExploreSignature parses
 * the request into input and output tables, and ComposeResponse writes the filled output values, a
 * code and a message back into the same parsed object and returns its result XML.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Scenario.Applications
{
  public delegate string CallBack(string sValue);

  public class ApplicationHelper
  {
    [DllImport("Criteria.Applications.ApplicationHelper.dll")] static extern IntPtr CreateClass();
    [DllImport("Criteria.Applications.ApplicationHelper.dll")] static extern void DeleteClass(IntPtr instance);
    [DllImport("Criteria.Applications.ApplicationHelper.dll")] static extern void AddCallBack(IntPtr instance, CallBack cb, string sPrimitiveName);
    [DllImport("Criteria.Applications.ApplicationHelper.dll")] static extern void StartUp(IntPtr instance, string sApplicationName);

    /// <summary>
    /// Handle returned by CreateClass; it is not cleared after DeleteClass, so the object must not
    /// be used after Dispose.
    /// </summary>
    private IntPtr instance;
    /// <summary>
    /// Holds every delegate passed to native code so it stays reachable; otherwise the garbage
    /// collector could collect a delegate that native code still calls.
    /// </summary>
    private ArrayList vCallBacks;      
    
    public ApplicationHelper()
    {      
      instance = CreateClass();      
      vCallBacks = new ArrayList();
    }

    public void Dispose()
    {
      ApplicationHelper.DeleteClass(instance);
    }

    public void StartUp(string sApplicationName)
    {
      ApplicationHelper.StartUp(instance, sApplicationName);      
    }

    public void AddCallBack(CallBack cb, string sPrimitiveName)
    {
      // The delegate is stored before registration so it is already rooted when native code first
      // gets it.
      vCallBacks.Add(cb);
      ApplicationHelper.AddCallBack(instance, cb, sPrimitiveName);
    }
    
    public static void ExploreSignature(string sFunction, 
                                             out Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction oXMLApplicationFunction, 
                                             out Hashtable FormalParameterIn, 
                                             out Hashtable FormalParameterOut)    
    {
      int i;
      Scenario.WorkflowEngine.DataModel.Common.XMLFormalParameter oXMLFormalParameter;

      FormalParameterIn = new Hashtable();
      FormalParameterOut = new Hashtable();

      oXMLApplicationFunction = new Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction();
      oXMLApplicationFunction.Parse(sFunction);
            
      // Print the received data
      Console.WriteLine("\nCallback called with param: {0}",sFunction);      

      // Input formal parameters
      for (i = 0; i < oXMLApplicationFunction.XMLFormalParameters.Count; i++)
      {
        oXMLFormalParameter = (Scenario.WorkflowEngine.DataModel.Common.XMLFormalParameter)oXMLApplicationFunction.XMLFormalParameters[i];  
        // Hashtable.Add throws if two parameters share a name, so each name must be unique.
        FormalParameterIn.Add(oXMLFormalParameter.Name, oXMLFormalParameter.Value);
      }
      
      // Output formal parameters
      for (i = 0; i < oXMLApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters.Count; i++)
      {
        oXMLFormalParameter = (Scenario.WorkflowEngine.DataModel.Common.XMLFormalParameter)oXMLApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters[i];  
        // Output values start as whatever the request XML held, so the caller can read or
        // overwrite them.
        FormalParameterOut.Add(oXMLFormalParameter.Name, oXMLFormalParameter.Value);   
      }      
    }

    public static string ComposeResponse(Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData.XMLApplicationFunction oXMLApplicationFunction, 
                                         int code, 
                                         string message,
                                         Hashtable FormalParameterOut)
    {
      int i;
      Scenario.WorkflowEngine.DataModel.Common.XMLFormalParameter oXMLFormalParameter;
      string sResult;
      
      // Changes the parsed object in place, so the caller's object keeps the new code, message and
      // values.
      oXMLApplicationFunction.XMLApplicationFunctionResult.Code = code;
      oXMLApplicationFunction.XMLApplicationFunctionResult.Message = message;
      for (i = 0; i < oXMLApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters.Count; i++)
      {
        oXMLFormalParameter = (Scenario.WorkflowEngine.DataModel.Common.XMLFormalParameter)oXMLApplicationFunction.XMLApplicationFunctionResult.XMLFormalParameters[i];  
        // A name missing from the table leaves the value null, and a non-string entry throws
        // InvalidCastException.
        oXMLFormalParameter.Value = (string)FormalParameterOut[oXMLFormalParameter.Name];   
      }
      sResult = oXMLApplicationFunction.XMLApplicationFunctionResult.GetXML();
      Console.WriteLine("{0} {1}", "OUT :", sResult);
      return sResult;
    }  
  }
}
