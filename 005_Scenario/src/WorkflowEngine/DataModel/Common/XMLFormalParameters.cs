/*
 * Maps a Parameters element to a list of XMLFormalParameter objects: Parse adds one per Parameter
 * child, and GetXMLNode writes each one back, in list order, under a new Parameters node.
 */
namespace Scenario.WorkflowEngine.DataModel.Common
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the formal parameters list
	/// 
	/// <Parameters> 
	/// 	<Parameter /> 
	/// </Parameters>
	/// 
	/// </summary>
	public class XMLFormalParameters : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "Parameters";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLFormalParameters()
		{
			Init();
		}

		public XMLFormalParameters(XmlNode nodeList)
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
				// Matching is by exact, case-sensitive name and covers direct children only; text,
				// comments and other elements fall through the switch and are dropped without
				// error.
				switch (n.Name)
				{
					case XMLFormalParameter.MAIN_NODE:
						Add(new XMLFormalParameter(n));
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

		#endregion // PUBLIC METOD
	}
}
