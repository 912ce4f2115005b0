/*
 * Holds the functions of an application as a set of XMLApplicationFunction items under a Functions
 * element. Parse empties the set, then adds one item per Function child in document order and
 * skips other children. GetXMLNode writes the items back in the same order. Get finds a function
 * by name.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.Exception;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the functions of an application
	/// 
	/// <Functions> 
	/// 	<Function /> 
	/// </Functions>
	/// 
	/// </summary>
	public class XMLApplicationFunctions : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "Functions";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLApplicationFunctions()
		{
			Init();
		}

		public XMLApplicationFunctions(XmlNode nodeList)
		{
			Parse(nodeList);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC METOD

		public override void Init()
		{
			RemoveAll();
		}

		public override void Parse(XmlNode nodeList)
		{
			Init();
			XmlNode n;
			for (int i=0; i<nodeList.ChildNodes.Count; i++)
			{
				n = nodeList.ChildNodes[i];
				switch (n.Name)
				{
					case XMLApplicationFunction.MAIN_NODE:
						Add(new XMLApplicationFunction(n));
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode nodeList = new XMLNode(MAIN_NODE);
			for (int i=0; i<Count; i++)
				nodeList.AddNode(this[i].GetXMLNode());
			return nodeList;
		}

		/// <summary>
		/// Linear search that returns the first function whose Name equals sName with a
		/// case-sensitive comparison. When no function matches, it throws
		/// ApplicationFunctionNotFound rather than returning null.
		/// </summary>
		public XMLApplicationFunction Get(string sName)
		{
			for (int i=0; i<Count; i++)
			{
				if (((XMLApplicationFunction)List[i]).Name == sName)
					return (XMLApplicationFunction)List[i];
			}
			throw new ApplicationFunctionNotFound(sName);
		}

		#endregion // PUBLIC METOD
	}
}
