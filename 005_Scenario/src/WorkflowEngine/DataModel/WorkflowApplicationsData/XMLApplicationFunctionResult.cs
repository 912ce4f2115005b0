/*
 * Reads and writes the result of an application function as a Result element. The return code is a
 * Code attribute, the text is a Message child, and the output values come from a formal-parameter
 * list. Parse resets to code 0, an empty message and an empty parameter list before reading, so
 * absent parts keep those defaults.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowApplicationsData
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.Common;

	/// <summary>
	/// This class defines the result of a function: return code, message and output parameters
	/// 
	/// <Result Code="0">
	/// 	<Message />
	/// 	<Parameters/> 
	/// </Result>
	/// 
	/// </summary>
	public class XMLApplicationFunctionResult : XMLObject
	{

		#region CONSTANT

		/// <summary>
		/// Element and attribute names must match the XML exactly, as comparisons are
		/// case-sensitive.
		/// </summary>
		public const string MAIN_NODE = "Result";
		private const string CODE_ATTRIBUTE = "Code";
		private const string MESSAGE_NODE = "Message";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private int	iCode;
		private string	sMessage;
		private XMLFormalParameters	vParameters;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLApplicationFunctionResult()
		{
			Init();
		}

		public XMLApplicationFunctionResult(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public int Code
		{
			get {
				return iCode;
			}
			set {
				iCode = value;
			}
		}

		public string Message
		{
			get {
				return sMessage;
			}
			set {
				sMessage = value;
			}
		}

		public XMLFormalParameters XMLFormalParameters
		{
			get {
				return vParameters;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			iCode = 0;
			sMessage = string.Empty;
			vParameters = new XMLFormalParameters();
		}

		public override void Parse(XmlNode node2Parse)
		{
			Init();
			XmlNode node;
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch (node.Name)
				{
					case CODE_ATTRIBUTE:
						// int.Parse throws FormatException for text such as "ok" and
						// OverflowException beyond the Int32 range, such as "3000000000". A
						// missing Code attribute leaves 0.
						iCode = int.Parse(node.InnerText);
						break;
				}
			}
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					case MESSAGE_NODE:
						// If several Message children appear, the last one's text wins.
						sMessage = node.InnerText;
						break;
					case XMLFormalParameters.MAIN_NODE:
						vParameters.Parse(node);
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			// Code is written back through its int overload of XMLAttribute, and Message is
			// written even when empty.
			node.AddAttribute(new XMLAttribute(CODE_ATTRIBUTE, iCode));
			node.AddNode(new XMLNode(MESSAGE_NODE, sMessage));
			node.AddNode(vParameters.GetXMLNode());
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
