using System;
using Scenario.WAPI;

namespace Scenario.WorkflowEngine.DataModel.Exception
{
	/// <summary>
	/// ActivityNotFound Exception when an activity is not found.
	/// 
	/// </summary>
	public class ActivityNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public ActivityNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}//ActivityNotFound
	}
	 
	/// <summary>
	/// ApplicationNotFound Exception when an application is not found.
	/// 
	/// </summary>
	public class ApplicationNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public ApplicationNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}
	}		

	/// <summary>
	/// ApplicationFunctionNotFound Exception when an ApplicationFunction is not found.
	/// 
	/// </summary>
	public class ApplicationFunctionNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public ApplicationFunctionNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}
	}

	/// <summary>
	/// FormalParameterNotFound Exception when an FormalParameter is not found.
	/// 
	/// </summary>
	public class FormalParameterNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public FormalParameterNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}
	}

	/// <summary>
	/// ExtendedAttributeNotFound Exception when an ExtendedAttribute is not found.
	/// 
	/// </summary>
	public class ExtendedAttributeNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public ExtendedAttributeNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}
	}

	/// <summary>
	/// AttributeNotFound Exception when an Attribute is not found.
	/// 
	/// </summary>
	public class AttributeNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public AttributeNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}
	}

	/// <summary>
	/// RoleNotFound Exception when a role is not found.
	/// 
	/// </summary>
	public class RoleNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public RoleNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}
	}

	/// <summary>
	/// UserNotFound Exception when a user is not found.
	/// 
	/// </summary>
	public class UserNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public UserNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}
	}

	/// <summary>
	/// GrantNotFound Exception when a grant is not found.
	/// 
	/// </summary>
	public class GrantNotFound : System.Exception
	{
		/// <summary> 
		/// Contructor of each exception
		/// </summary>
		/// <param name ="sMsgErr"> Message error. </param>
		public GrantNotFound( string sMsgErr ) : base( sMsgErr )
		{
			
		}
	}
}
