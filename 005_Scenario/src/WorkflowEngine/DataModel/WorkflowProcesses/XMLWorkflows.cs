namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the workflows list
	/// 
	/// <Workflows> 
	/// 	<Workflow /> 
	/// </Workflows>
	/// 
	/// </summary>
	public class XMLWorkflows : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "Workflows";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLWorkflows()
		{
			Init();
		}

		public XMLWorkflows(XmlNode nodeList)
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
					case XMLWorkflow.MAIN_NODE:
						Add(new XMLWorkflow(n));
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
		/// Returns null when no workflow has that name.
		/// </summary>
		public XMLWorkflow GetWorkflowByName(string sName)
		{
			for (int i=0; i<Count; i++)
			{
				if (((XMLWorkflow)List[i]).Name == sName)
					return (XMLWorkflow)List[i];
			}
			return null;
		}

		public void RemoveProcess(string sName)
		{
			XMLWorkflow vWorkflow = GetWorkflowByName(sName);
			if (vWorkflow != null)
				List.Remove(vWorkflow);
		}

		#endregion // PUBLIC METOD
	}
}
