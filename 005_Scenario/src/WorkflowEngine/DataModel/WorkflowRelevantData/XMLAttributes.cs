/*
 * Holds the list of relevant-data attributes under an Attributes element. Parse empties the list
 * with RemoveAll, then adds one XMLAttribute per child named Attribute, in document order,
 * skipping other children. GetXMLNode writes each item back in list order, and Get looks an
 * attribute up by name.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowRelevantData
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.Exception;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the workflow relevant data
	/// 
	/// <Attributes> 
	/// 	<Attribute /> 
	/// </Attributes>
	/// 
	/// </summary>
	public class XMLAttributes : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "Attributes";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLAttributes()
		{
			Init();
		}

		public XMLAttributes(XmlNode nodeList)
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
					case XMLAttribute.MAIN_NODE:
						Add(new XMLAttribute(n));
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

		public XMLAttribute Get(string sName)
		{
			// Linear, case-sensitive search in which the first match wins. No match throws
			// AttributeNotFound carrying the name, rather than returning null as GetWorkflowByName
			// does.
			for (int i=0; i<Count; i++)
			{
				if (((XMLAttribute)List[i]).Name == sName)
					return (XMLAttribute)List[i];
			}
			throw new AttributeNotFound(sName);
		}

		#endregion // PUBLIC METOD
	}
}
