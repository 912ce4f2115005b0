/*
 * Holds the activities of a workflow under an Activities element, one XMLActivity per Activity
 * child. Parse empties the set and adds them in document order, skipping other children.
 * GetXMLNode writes them back in that order. Get finds an activity by name.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.Exception;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the activities list
	/// 
	/// <Activities> 
	/// 	<Activity /> 
	/// </Activities>
	/// 
	/// </summary>
	public class XMLActivities : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "Activities";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLActivities()
		{
			Init();
		}

		public XMLActivities(XmlNode nodeList)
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
					case XMLActivity.MAIN_NODE:
						Add(new XMLActivity(n));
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
		/// Returns the first activity whose Name equals sName exactly. For example, after
		/// SetToStart an activity can be found with Get("Start"). No match throws ActivityNotFound.
		/// </summary>
		public XMLActivity Get(string sName)
		{
			for (int i=0; i<Count; i++)
			{
				if (((XMLActivity)List[i]).Name == sName)
					return (XMLActivity)List[i];
			}
			throw new ActivityNotFound(sName);
		}

		#endregion // PUBLIC METOD
	}
}
