/*
 * Holds one past status of a log: the Date attribute and the status word that is the element's
 * text. Parse resets both to empty first, and GetXMLNode writes them back in the same places,
 * including the Date attribute when it is empty.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowProcesses
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of a past status of a log
	/// The following schema show the XML tag implemented
	/// 
	/// <Status Date="">RUNNING</Status>
	/// 
	/// </summary>
	public class XMLStatus : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Status";
		private const string DATE_ATTRIBUTE = "Date";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sDate;
		private string	sStatus;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLStatus()
		{
			Init();
		}

		public XMLStatus(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string Date
		{
			get {
				return sDate;
			}
			set {
				sDate = value;
			}
		}

		public string Status
		{
			get {
				return sStatus;
			}
			set {
				sStatus = value;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sDate = string.Empty;
			sStatus = string.Empty;
		}

		public override void Parse(XmlNode node2Parse)
		{
			Init();
			XmlNode node;
			for (int i=0; i<node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				// Only Date is read from the attributes; any other attribute is ignored and lost
				// on the next write.
				switch (node.Name)
				{
					case DATE_ATTRIBUTE:
						sDate = node.InnerText;
						break;
				}
			}
			// The status is the element's whole text, so <Status Date="">RUNNING</Status> gives
			// Status "RUNNING" and an empty Date; an element with no text gives an empty status.
			sStatus = node2Parse.InnerText;
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE, sStatus);
			node.AddAttribute(new XMLAttribute(DATE_ATTRIBUTE, sDate));
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
