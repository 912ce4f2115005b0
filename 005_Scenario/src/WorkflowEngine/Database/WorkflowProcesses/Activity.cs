/*
 * Holds one activity record as a mutable in-memory object with no behavior beyond storage: a
 * process id and name, an activity id, a set of text fields and an execution count. The
 * constructor and Init both put every field into a known default state, and each property then
 * reads or writes its backing field directly.
 */
using System;

namespace Scenario.WorkflowEngine.Database.WorkflowProcesses
{
    // Summary:
    //     Represents an Activity.
	public class Activity
	{
        /// <summary>
        /// Backing fields, one per public property; the prefix letter only marks the field's type.
        /// </summary>
        private long lProcessId;
		private string sProcessName;
		private string sActivityId;
        private string sType;
        private string sDescription;
        private string sReferenceActivity;
		private string sName;
		private string sStatus;
		private string sOwner;
		private string sCatchType;
		private long lNrExecuted;
		private string sGrants;

		private string sBehaviour;
		private string sLog;
		private string sLogs;
		private string sReports;

		public Activity()
		{
			// The constructor delegates to Init, so a new instance and a reset instance always
			// start from the same defaults.
			Init();
		}

		/// <summary>
		/// Public, so a caller can reuse an existing instance by calling Init, which discards every
		/// previously set value.
		/// </summary>
		public void Init()
		{
			lProcessId = 0;
			// ProcessName and ActivityId reset to null, while every other string resets to empty,
			// so an unset check must test these two for null.
			sProcessName = null;
			sActivityId = null;
			sType = string.Empty;
			sDescription = string.Empty;
			sReferenceActivity = string.Empty;
			sName = string.Empty;
			sStatus = string.Empty;
			sOwner = string.Empty;
			sCatchType = string.Empty;
			lNrExecuted = 0;
			sGrants = string.Empty;
			
			sBehaviour = string.Empty;
			sLog = string.Empty;
			sLogs = string.Empty;
			sReports = string.Empty;
		}

		/// <summary>
		/// Setters store the value unchanged with no validation, so null can still reach any string
		/// field after Init.
		/// </summary>
		public long ProcessId
		{
			get
			{
				return lProcessId;
			}
			set
			{
				lProcessId = value;
			}
		}

		public string ProcessName
		{
			get
			{
				return sProcessName;
			}
			set
			{
				sProcessName = value;
			}
		}

		public string ActivityId
		{
			get
			{
				return sActivityId;
			}
			set
			{
				sActivityId = value;
			}
		}

        public string Type
        {
            get
            {
                return sType;
            }
            set
            {
                sType = value;
            }
        }

        public string Description
        {
            get
            {
                return sDescription;
            }
            set
            {
                sDescription = value;
            }
        }

        public string ReferenceActivity
        {
            get
            {
                return sReferenceActivity;
            }
            set
            {
                sReferenceActivity = value;
            }
        }

		public string Name
		{
			get
			{
				return sName;
			}
			set
			{
				sName = value;
			}
		}

		public string Status
		{
			get
			{
				return sStatus;
			}
			set
			{
				sStatus = value;
			}
		}

		public string Owner
		{
			get
			{
				return sOwner;
			}
			set
			{
				sOwner = value;
			}
		}

		public string CatchType
		{
			get
			{
				return sCatchType;
			}
			set
			{
				sCatchType = value;
			}
		}

		/// <summary>
		/// Accepts any long, including negative values; nothing here increments the count
		/// automatically.
		/// </summary>
		public long NrExecuted
		{
			get
			{
				return lNrExecuted;
			}
			set
			{
				lNrExecuted = value;
			}
		}

		public string Grants
		{
			get
			{
				return sGrants;
			}
			set
			{
				sGrants = value;
			}
		}

		public string Behaviour
		{
			get
			{
				return sBehaviour;
			}
			set
			{
				sBehaviour = value;
			}
		}		
		
		public string Log
		{
			get
			{
				return sLog;
			}
			set
			{
				sLog = value;
			}
		}
		
		public string Logs
		{
			get
			{
				return sLogs;
			}
			set
			{
				sLogs = value;
			}
		}

		/// <summary>
		/// Like the other trailing text fields, Reports is empty after Init until a caller sets it.
		/// </summary>
		public string Reports
		{
			get
			{
				return sReports;
			}
			set
			{
				sReports = value;
			}
		}
	}
}
