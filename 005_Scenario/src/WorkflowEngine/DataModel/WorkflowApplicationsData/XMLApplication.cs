/*
 * Reads and writes one application as an Application element. It carries a Name attribute and a
 * Functions child that lists what the application offers. Parse resets through Init, reads the
 * name, then hands the Functions child to the function list. GetXMLNode writes them back in the
 * same shape. Name has no setter, so it comes only from parsing.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of an application
	/// 
	/// <Application Name="">
	/// 	<Functions />
	/// </Application>
	/// 
	/// </summary>
	public class XMLApplication : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Application";
		private const string NAME_ATTRIBUTE = "Name";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sName;
		private XMLApplicationFunctions	vFunctions;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLApplication()
		{
			Init();
		}

		public XMLApplication(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string Name
		{
			get {
				return sName;
			}
		}

		public XMLApplicationFunctions XMLApplicationFunctions
		{
			get {
				return vFunctions;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sName = string.Empty;
			vFunctions = new XMLApplicationFunctions();
		}

		/// <summary>
		/// A missing Name attribute leaves the name empty, which Get on the applications list can
		/// still match against an empty string.
		/// </summary>
		public override void Parse(XmlNode node2Parse)
		{
			Init();
			XmlNode node;
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case NAME_ATTRIBUTE:
						sName = node.InnerText;
						break;
				}
			}
			// Only the Functions child is read. Because the function list clears itself on Parse,
			// a second Functions child replaces the first rather than adding to it.
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					case XMLApplicationFunctions.MAIN_NODE:
						vFunctions.Parse(node);
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(NAME_ATTRIBUTE, sName));
			// The function list is written even when empty, giving an empty Functions element.
			node.AddNode(vFunctions.GetXMLNode());
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
