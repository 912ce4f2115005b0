using System;
using Scenario.WAPIAdapter;
using Scenario.WAPI.WorkflowModel;
using Scenario.WAPI.WorkflowRepository;
using Scenario.WAPI.WorkflowModel.Assignment;
using Scenario.WAPI.WorkflowModel.Data;
using Scenario.WAPI.WorkflowModel.Definition;
using Scenario.WAPI.WorkflowModel.Datatypes;
using Scenario.WAPI.WorkflowModel.Statuses;
using Scenario.WAPI.WorkflowModel.Graph;
using Scenario.WAPI.WorkflowRuntime;
using Scenario.WAPI.WorkflowRuntime.PersistentFacilities;
using Scenario.WAPI.WorkflowRuntime.ProcessControl;
using Scenario.WAPI.WorkflowRuntime.WorkListHandling;
using Scenario.WAPI.WAPIRegistration;
using Scenario.WAPI.WAPIRegistration.Registration;
using Scenario.WAPI.WAPIRegistration.Registry;
using Scenario.WAPI.Tracking;
using Scenario.WAPI.Notification;
using Scenario.WAPI.Extensibility;
using Scenario.WAPI.Participant;
using Scenario.WAPI.Application;
using Scenario.WAPI.Subscription;
using System.Runtime.Remoting;
using feException = Scenario.WorkflowEngine.BusinessObjects.Exception;

namespace Scenario.WAPI
{
	/// <summary>
	/// Structure to retrieve errors
	/// </summary>
	public struct Response
	{
		/// <summary>
		/// The meaning of each code is decided by whatever fills the struct; nothing here checks
		/// its range.
		/// </summary>
		public int iCode;
		public string sMsg;
	}
}
