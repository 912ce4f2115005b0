/*
 * Holds the application list as a set of XMLApplication items under an Applications element. Parse
 * empties the set and adds one item per Application child, in order, ignoring other children.
 * GetXMLNode writes them back in that order. Get looks an application up by name.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.Exception;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the applications list
	/// 
	/// <Applications> 
	/// 	<Application /> 
	/// </Applications>
	/// 
	/// </summary>
	public class XMLApplications : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "Applications";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLApplications()
		{
			Init();
		}

		public XMLApplications(XmlNode nodeList)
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
					case XMLApplication.MAIN_NODE:
						Add(new XMLApplication(n));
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
		/// Returns the first application whose Name equals sName exactly. If two applications share
		/// a name, only the earlier one can be reached. A missing name throws ApplicationNotFound
		/// instead of returning null.
		/// </summary>
		public XMLApplication Get(string sName)
		{
			for (int i=0; i<Count; i++)
			{
				if (((XMLApplication)List[i]).Name == sName)
					return (XMLApplication)List[i];
			}
			throw new ApplicationNotFound(sName);
		}

		#endregion // PUBLIC METOD
	}
}
