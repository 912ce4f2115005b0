/*
 * Maps a Messages element to a list of XMLMessage objects: Parse adds one per Message child, and
 * GetXMLNode writes each one back, in list order, under a new Messages node.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the messages list
	/// 
	/// <Messages> 
	/// 	<Message /> 
	/// </Messages>
	/// 
	/// </summary>
	public class XMLMessages : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "Messages";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLMessages()
		{
			Init();
		}

		public XMLMessages(XmlNode nodeList)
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
				// Only direct children named exactly Message are added; other elements, text and
				// comments are skipped, so unknown content in a Messages element is lost on the
				// next write.
				switch (n.Name)
				{
					case XMLMessage.MAIN_NODE:
						Add(new XMLMessage(n));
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
