/*
 * Reads and writes an activity's Behaviour element, which wraps three sub-objects for the Start,
 * Execution and Finish parts. Parse resets all three through Init, then passes each child element
 * to the sub-object whose MAIN_NODE matches the child's name, for that object's own Parse.
 * GetXMLNode asks each sub-object for its node and writes all three, in Start, Execution, Finish
 * order.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the behaviour of an activity
	/// 
	/// <Behaviour>
	/// 	<Start />
	/// 	<Execution />
	/// 	<Finish />
	/// </Behaviour>
	/// 
	/// </summary>
	public class XMLBehaviour : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Behaviour";

		#endregion //CONSTANT

		#region ATTRIBUTS

		/// <summary>
		/// Init creates all three, so none is null after construction or Parse; the properties
		/// expose these instances and have no setters.
		/// </summary>
		private XMLBehaviourStart	vStart;
		private XMLBehaviourExecution	vExecution;
		private XMLBehaviourFinish	vFinish;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLBehaviour()
		{
			Init();
		}

		public XMLBehaviour(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public XMLBehaviourStart XMLBehaviourStart
		{
			get {
				return vStart;
			}
		}

		public XMLBehaviourExecution XMLBehaviourExecution
		{
			get {
				return vExecution;
			}
		}

		public XMLBehaviourFinish XMLBehaviourFinish
		{
			get {
				return vFinish;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			vStart = new XMLBehaviourStart();
			vExecution = new XMLBehaviourExecution();
			vFinish = new XMLBehaviourFinish();
		}

		public override void Parse(XmlNode node2Parse)
		{
			// Init runs first, so a part whose element is missing keeps a fresh default object and
			// nothing from an earlier Parse survives. Children with any other name are ignored.
			Init();
			XmlNode node;
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					case XMLBehaviourStart.MAIN_NODE:
						vStart.Parse(node);
						break;
					case XMLBehaviourExecution.MAIN_NODE:
						vExecution.Parse(node);
						break;
					case XMLBehaviourFinish.MAIN_NODE:
						vFinish.Parse(node);
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddNode(vStart.GetXMLNode());
			node.AddNode(vExecution.GetXMLNode());
			node.AddNode(vFinish.GetXMLNode());
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
