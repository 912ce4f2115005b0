namespace Scenario.WAPI
{
	using System;
	using System.Runtime.InteropServices;

	using Scenario.WorkflowEngine.DataModel.WorkflowDataTypes;

	/// <summary>
	/// Wraps the native WAPI data-type call: the data types the engine knows, with their values.
	/// </summary>
	public class DataTypesHelper
	{
		[DllImport("WAPI.dll", CharSet=CharSet.Ansi, EntryPoint="getDataTypes")]
		[return: MarshalAs(UnmanagedType.LPStr)]
		private static extern string GetDataTypesXml(ref Response response);

		public XMLDataTypes GetDataTypes()
		{
			Response response = new Response();
			string resultXml = GetDataTypesXml(ref response);
			if(response.iCode != WAPI.iNO_ERROR)
				throw new Exception.WAPIException(response.iCode, response.sMsg);
			XMLDataTypes dataTypes = new XMLDataTypes();
			dataTypes.Parse(resultXml);
			return dataTypes;
		}

		/// <summary>
		/// The enumeration values of the data type with that key; none for an unknown key.
		/// </summary>
		public XMLEnumerationValues GetValues(string sDataType)
		{
			foreach (XMLDataType dataType in GetDataTypes())
			{
				if (dataType.Key == sDataType)
					return dataType.XMLEnumerationValues;
			}
			return new XMLEnumerationValues();
		}
	}
}
