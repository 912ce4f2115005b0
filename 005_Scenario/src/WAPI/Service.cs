/*
 * Declares private bindings to the service functions of WAPI.dll, each reporting its outcome
 * through a Response passed by reference, and exposes only a parameterless constructor.
 */
namespace Scenario.WAPI
{
	using System.Runtime.InteropServices;

	public class Service
	{
		#region WAPI Import

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getServices")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetServices(ref Response response);

		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getServiceForUser")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetServiceForUser(string sUser, ref Response response);

		/// <summary>
		/// Reuses the name GetServiceForUser but binds to getServicesForExtendedAttribute; the
		/// extra attribute name and value parameters tell the two overloads apart.
		/// </summary>
		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getServicesForExtendedAttribute")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetServiceForUser(string sUser, string sAttributeName, string sAttributeValue, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="addService")]
		private static extern void AddService(string sService, ref Response response);

		[DllImport("WAPI.dll", EntryPoint="deleteService")]
		private static extern void DeleteService(string sServiceName, ref Response response);

		#endregion

		public Service()
		{}
	}
}
