/*
 * Reads and writes one grant as a Grant element. Its type and enabled text are attributes, and a
 * Users list and a Roles list are child elements. Init gives both lists fresh empty objects, so
 * neither property is ever null after construction. Parse fills them from the matching children,
 * and GetXMLNode always writes both lists, even when empty.
 */
namespace Scenario.WorkflowEngine.DataModel.Common
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of a grant
	/// 
	/// <Grant Type="EXECUTION" Enabled="YES">
	/// 	<Users />
	/// 	<Roles />
	/// </Grant>
	/// 
	/// </summary>
	public class XMLGrant : XMLObject
	{

		#region CONSTANT

		public const string MAIN_NODE = "Grant";
		private const string TYPE_ATTRIBUTE = "Type";
		private const string ENABLED_ATTRIBUTE = "Enabled";

		#endregion //CONSTANT

		#region ATTRIBUTS

		private string	sType;
		private string	sEnabled;
		private XMLUsers	vUsers;
		private XMLRoles	vRoles;

		#endregion //ATTRIBUTS

		#region CONSTRUCTORS

		public XMLGrant()
		{
			Init();
		}

		public XMLGrant(XmlNode node)
		{
			Parse(node);
		}

		#endregion //CONSTRUCTORS

		#region PUBLIC PROPERTIES

		public string Type
		{
			get {
				return sType;
			}
			set {
				sType = value;
			}
		}

		/// <summary>
		/// Kept as raw text, unlike the YES/NO flag of XMLFormalParameter, so any value is stored
		/// unchanged.
		/// </summary>
		public string Enabled
		{
			get {
				return sEnabled;
			}
			set {
				sEnabled = value;
			}
		}

		public XMLUsers XMLUsers
		{
			get {
				return vUsers;
			}
		}

		public XMLRoles XMLRoles
		{
			get {
				return vRoles;
			}
			set {
				vRoles = value;
			}
		}

		#endregion // PUBLIC PROPERTIES

		#region PUBLIC METOD

		public override void Init()
		{
			sType = string.Empty;
			sEnabled = string.Empty;
			vUsers = new XMLUsers();
			vRoles = new XMLRoles();
		}

		/// <summary>
		/// Init runs first, so parsing reuses the instance and drops anything set before.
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
					case TYPE_ATTRIBUTE:
						sType = node.InnerText;
						break;
					case ENABLED_ATTRIBUTE:
						sEnabled = node.InnerText;
						break;
				}
			}
			// Children other than Users and Roles are ignored.
			for (int i=0; i<node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch (node.Name)
				{
					case XMLUsers.MAIN_NODE:
						// XMLUsers.Parse empties the list before adding, so if two Users children
						// appear, only the users of the later one remain.
						vUsers.Parse(node);
						break;
					case XMLRoles.MAIN_NODE:
						vRoles.Parse(node);
						break;
				}
			}
		}

		public override XMLNode GetXMLNode()
		{
			XMLNode node = new XMLNode(MAIN_NODE);
			node.AddAttribute(new XMLAttribute(TYPE_ATTRIBUTE, sType));
			node.AddAttribute(new XMLAttribute(ENABLED_ATTRIBUTE, sEnabled));
			node.AddNode(vUsers.GetXMLNode());
			node.AddNode(vRoles.GetXMLNode());
			return node;
		}

		#endregion // PUBLIC METOD
	}
}
