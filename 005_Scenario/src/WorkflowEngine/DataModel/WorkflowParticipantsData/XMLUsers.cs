/*
 * Holds a list of users under a Users element, one XMLUser per User child. Parse empties the list
 * first and adds users in document order, ignoring other children. GetXMLNode writes them back in
 * that order. GetUser finds a user by key.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData
{
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;
	using Scenario.WorkflowEngine.DataModel.Exception;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the users list
	/// 
	/// <Users> 
	/// 	<User /> 
	/// </Users>
	/// 
	/// </summary>
	public class XMLUsers : XMLObjectSet
	{

		#region CONSTANT

		public const string MAIN_NODE = "Users";

		#endregion //CONSTANT

		#region CONSTRUCTORS

		public XMLUsers()
		{
			Init();
		}

		public XMLUsers(XmlNode nodeList)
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
					case XMLUser.MAIN_NODE:
						Add(new XMLUser(n));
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

		/// <summary>
		/// Linear, case-sensitive search on Key that returns the first match. Duplicates after it
		/// are never returned. An unknown key throws UserNotFound rather than returning null.
		/// </summary>
		public XMLUser GetUser(string sUser)
		{
			for (int i=0; i<Count; i++)
			{
				if (((XMLUser)List[i]).Key == sUser)
					return (XMLUser)List[i];
			}
			throw new UserNotFound(sUser);
		}

		#endregion // PUBLIC METOD
	}
}
