/*
 * Holds the ExtendedAttribute children of an ExtendedAttributes element, rebuilds that element
 * from them, and finds entries by name, or by name and value.
 */
namespace Scenario.WorkflowEngine.DataModel.Common
{
	using bOS.XML;
	using bOS.XML.Data;
	using System.Xml;
	using Scenario.WorkflowEngine.DataModel.Exception;

	public class XMLExtendedAttributes : XMLObjectSet
	{
		#region	CONSTANTS
	
		public const string MAIN_NODE = "ExtendedAttributes";
	
		#endregion	//CONSTANTS
		

		#region	PUBLIC METODS
		public XMLExtendedAttributes ()
		{
			Init ();
		}

		public XMLExtendedAttributes (XmlNode nodeList)
		{
			Parse (nodeList);
		}
	
		public override void Init()
		{
			RemoveAll();
		}

		/// <summary>
		/// Init empties the set first, so parsing twice does not duplicate entries; children with
		/// any other name are skipped.
		/// </summary>
		public override void Parse(XmlNode nodeList)
		{
			Init ();	

			XmlNode node;
			for (int i=0; i<nodeList.ChildNodes.Count; i++)
			{
				node = nodeList.ChildNodes[i];
				switch (node.Name)
				{
					case XMLExtendedAttribute.MAIN_NODE:
						Add(new XMLExtendedAttribute(node));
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
	
		#endregion	//PUBLIC METODS

		# region XMLExtendedAttribute

		#region	PUBLIC METHODS
		/// <summary>
		/// Returns the first entry in list order whose Name matches exactly, so later duplicates
		/// are never reached; if none matches, it throws ExtendedAttributeNotFound carrying the
		/// name.
		/// </summary>
		public XMLExtendedAttribute Get (string sName)
		{
			XMLExtendedAttribute	expectedResult;

			for (int i = 0; i < List.Count; i++)
			{
				expectedResult = (XMLExtendedAttribute)List[i];
				if (expectedResult.Name == sName)
				{
					return expectedResult;
				}
			}
			throw new ExtendedAttributeNotFound (sName);
		}

		/// <summary>
		/// Both Name and Value must match. The exception carries only the name, not the value
		/// searched for.
		/// </summary>
		public XMLExtendedAttribute Get (string sName, string sValue)
		{
			XMLExtendedAttribute	expectedResult;

			for (int i = 0; i < List.Count; i++)
			{

				expectedResult = (XMLExtendedAttribute)List[i];
				if (expectedResult.Name == sName && expectedResult.Value == sValue)
				{
					return expectedResult;
				}
			}
			throw new ExtendedAttributeNotFound (sName);
		}

		#endregion	//PUBLIC METHODS

 #endregion XMLExtendedAttribute
	}
}
