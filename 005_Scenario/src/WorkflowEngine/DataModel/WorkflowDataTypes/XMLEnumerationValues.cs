namespace Scenario.WorkflowEngine.DataModel.WorkflowDataTypes
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the values of a data type
	/// 
	/// <EnumerationValues> 
	/// 	<EnumerationValue /> 
	/// </EnumerationValues>
	/// 
	/// </summary>
	public class XMLEnumerationValues : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "EnumerationValues";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLEnumerationValues()
		{
			Init();
		}

		public XMLEnumerationValues(XmlNode nodeList)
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
					case XMLDataTypeValue.MAIN_NODE:
						Add(new XMLDataTypeValue(n));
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
