namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the transitions list
	/// The following schema show the XML tag implemented
	/// 
	/// <Transitions> 
	/// 	<Transition /> 
	/// </Transitions>
	/// 
	/// </summary>
	public class XMLTransitions : XMLObjectSet
	{
		
		public const string MAIN_NODE = "Transitions";
		
		#region CONTRUCTORS
		
		public XMLTransitions ()
		{
			Init ();
		}

		public XMLTransitions (System.Xml.XmlNode nodeList)
		{
			Parse (nodeList);
		}

		#endregion //CONTRUCTORS

		#region PUBLIC METODS

		public override void Init()
		{
			RemoveAll();
		}

		/// <summary>
		/// The list is cleared, then one XMLTransition is added per matching child in document
		/// order. Other children are ignored.
		/// </summary>
		public override void Parse (XmlNode nodeList)
		{
			Init();
			XmlNode n;
			for (int i=0; i<nodeList.ChildNodes.Count; i++)
			{
				n = nodeList.ChildNodes[i];
				switch (n.Name)
				{
					case XMLTransition.MAIN_NODE:
						Add(new XMLTransition(n));
						break;
				}
			}
		}

		/// <summary>
		/// Entries are written in list order, so the output matches the parsed order unless the
		/// list was changed in between.
		/// </summary>
		public override XMLNode GetXMLNode()
		{
			XMLNode nodeList = new XMLNode(MAIN_NODE);
			for (int i=0; i<Count; i++)
				nodeList.AddNode(this[i].GetXMLNode());
			return nodeList;
		}
		#endregion // PUBLIC METODS

	} // XMLTransitions
}
