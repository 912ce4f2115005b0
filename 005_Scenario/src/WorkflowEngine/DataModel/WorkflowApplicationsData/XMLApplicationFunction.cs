/*
 * Maps a Function element to an object and back: the Name and Type attributes, an Application
 * child's text, a formal parameters list and a result. Parse and GetXMLNode use the same node
 * names, so a parsed function writes out with the same attributes and children.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	using System;
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.Common;

	/// <summary>
	/// This class defines the function for an xmlapplication file
	/// 
	/// <Function Name="" Type"">
	/// 	<Application />
	/// 	<Parameters/> 
	/// 	<Result/> 
	/// </Function>
	/// 
	/// </summary>
	public class XMLApplicationFunction : XMLObject
	{
		public const string MAIN_NODE = "Function";
		private const string NAME_ATTRIBUTE = "Name";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string APPLICATION_NODE = "Application";
		private const string SCRIPT_TYPE = "SCRIPT";

		// Atributos
		private string	sName;//		xs:string #REQUIRED
		private string	sApplication;//		xs:string #REQUIRED  //#CDATA
		private string	sType;//		xs:string #REQUIRED

		private XMLFormalParameters vParameters;

		private XMLApplicationFunctionResult result;

		#region CONSTRUCTORS
		
		public XMLApplicationFunction()
		{
			Init();
		}	// XMLApplicationFunction

		public XMLApplicationFunction(string sFunctionName)
		{
			Init();
			Name = sFunctionName; 
		}	// XMLApplicationFunction

		/// <summary>
		/// Parse calls Init itself, so no separate Init call is needed here.
		/// </summary>
		public XMLApplicationFunction(XmlNode node)
		{
			Parse(node);
		}	// XMLApplicationFunction
		#endregion //CONSTRUCTORS		
		
		#region PUBLIC PROPERTIES
		public string Name
		{
			get {
				return sName;
			}
			set {
				sName = value;
			}
		}

		public string Type
		{
			get {
				return sType;
			}
			set {
				sType = value;
			}
		}

		public string Application
		{
			get {
				return sApplication;
			}
			set {
				sApplication = value;
			}
		}

		public XMLFormalParameters XMLFormalParameters
		{
			get {
				return vParameters;
			}
			set {
				vParameters = value;
			}
		}

		public XMLApplicationFunctionResult XMLApplicationFunctionResult
		{
			get {
				return result;
			}
			set {
				result = value;
			}
		}

		#endregion // PUBLIC PROPERTIES
	
		#region PUBLIC METOD

		/// <summary>
		/// Fields start as empty strings and the parameter and result objects are always created,
		/// so GetXMLNode never finds them null after Init or Parse.
		/// </summary>
		public override void Init()
		{
			sName = string.Empty;	
			sApplication = string.Empty;
			sType = string.Empty;
			vParameters = new XMLFormalParameters();
			result = new XMLApplicationFunctionResult(); 
		} // Init
		
		/// <summary>
		/// Init runs first, so any attribute or child missing from the node keeps its empty default
		/// instead of a value from an earlier parse.
		/// </summary>
		public override void Parse (XmlNode node2Parse)
		{
			Init();
			XmlNode node;
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				// Only Name and Type are read; any other attribute is ignored.
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case NAME_ATTRIBUTE:
						sName = node.InnerText;
						break;
					case TYPE_ATTRIBUTE:
						sType = node.InnerText;
						break;
				}
			} //for
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					// Only the text of the Application child is kept, not any markup inside it.
					case APPLICATION_NODE:
						sApplication = node.InnerText;
						break;
					case XMLFormalParameters.MAIN_NODE:
						// Parameters and result are parsed into the objects Init just created; a
						// repeated child is parsed again into the same object.
						vParameters.Parse(node);
						break;
					case XMLApplicationFunctionResult.MAIN_NODE:
						result.Parse(node);
						break;
				}
			} //for
		} // Parse
		
		/// <summary>
		/// Every attribute and child is written even when empty, so an unset function still
		/// produces a Name, a Type, an Application, a parameters node and a result node.
		/// </summary>
		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute (NAME_ATTRIBUTE, sName));
			node.AddAttribute(new XMLAttribute (TYPE_ATTRIBUTE, sType));

			node.AddNode(new XMLNode (APPLICATION_NODE, sApplication));

			node.AddNode(vParameters.GetXMLNode());

			node.AddNode(result.GetXMLNode());

			return node;
		}	// GetXMLNode

		#endregion // PUBLIC METOD
	} // XMLApplicationFunction
}
