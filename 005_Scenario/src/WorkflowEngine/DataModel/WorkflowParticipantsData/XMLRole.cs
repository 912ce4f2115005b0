using System.Xml;

using bOS.XML.Data;
using bOS.XML;

namespace Scenario.WorkflowEngine.DataModel.WorkflowParticipantsData
{	
	#region XMLRole

	/// <summary>
	/// XMLRole extend from XMLObject.
	/// </summary>
	public class XMLRole : XMLObject
	{
		public XMLRole()
		{
			Init();		
		}
				
		/// <summary> 
		/// Costructor to parse the node
		/// </summary>
		/// <param name="node"> Node to parse</param> 
		public XMLRole(XmlNode node)
		{
			Parse(node);
		}
		/// <summary> 
		/// Costructor with key and name
		/// </summary>
		/// <param name="_key"> Role key</param> 
		/// <param name="_name"> Role name</param> 
		public XMLRole(string _key, string _name)
		{
			Init();
			sKey = _key;
			sName = _name;
		}
		
		public XMLUsers XMLUsers
		{
			get{ return vUsers; }
			set{ vUsers = value; }
		}

		public string Name
		{
			set{ sName = value; }
			get{ return sName; }
		}

		public string Key
		{
			set{ sKey = value; }
			get{ return sKey; }
		}

		public string Description
		{
			set{ sDescription = value; }
			get{ return sDescription; }
		}

		/// <summary> 
		/// Init all the propeties of the class with the default values 
		/// </summary>		
		public override void Init()
		{
			sKey				= string.Empty;
			sName               = string.Empty;
			sDescription        = string.Empty;
			vUsers				= new XMLUsers();
		}

		/// <summary> 
		/// Parse the node given as parameter.
		/// This method initializes all the propeties of the class.
		/// </summary>
		/// <param name="node2Parse"> node to parse.</param> 
		public override void Parse(XmlNode node2Parse)
		{
			XmlNode node;
			// Every field is reset before reading, so a reused instance keeps nothing from an
			// earlier parse and any element missing from the node stays an empty string.
			Init();			
			
			// Only the Key attribute is read; any other attribute on the role node is ignored.
			for( int i=0; i< node2Parse.Attributes.Count; i++)
			{
				node = node2Parse.Attributes.Item(i);
				switch( node.Name)
				{					
					case KEY_ATTRIBUTE:    
						sKey = node.InnerText;
						break;
				}//Switch
			}//for

			// Child elements are matched by exact name. Unknown children are skipped, and if a
			// name repeats, the last one wins.
			for( int i=0; i< node2Parse.ChildNodes.Count; i++)
			{
				node = node2Parse.ChildNodes[i];
				switch( node.Name)
				{					
					case NAME_NODE:    
						sName	= 	node.InnerText;
						break;

					case DESCRIPTION_NODE:    
						sDescription = node.InnerText;
						break;

					// Users are parsed into the collection that Init just created, so a role
					// without a Users element ends up with an empty list, not null.
					case "Users":
						vUsers.Parse(node);
						break;
				}//Switch
			}//for
		}

		/// <summary> Return the XMLNode corresponding to the current class </summary>
		/// <returns> Current class node </returns>		
		public override XMLNode GetXMLNode()
		{
			// Output always has the Key attribute and all three children, even when they are
			// empty, so a parsed role writes back with the same shape.
			XMLNode vNode = new XMLNode( MAIN_NODE );

			vNode.AddAttribute( new XMLAttribute( KEY_ATTRIBUTE			, sKey ) );

			vNode.AddNode( new XMLNode( NAME_NODE		, sName ) );
			vNode.AddNode( new XMLNode( DESCRIPTION_NODE, sDescription) );
			vNode.AddNode( vUsers.GetXMLNode() );

			return vNode;
		}
		
		public const string MAIN_NODE					= "Role";
		private const string KEY_ATTRIBUTE				= "Key";
		private const string NAME_NODE					= "Name";
		private const string DESCRIPTION_NODE			= "Description";
		

		private string	sKey;
		private string	sName;
		private string  sDescription;
		private XMLUsers vUsers;

	}
	#endregion	
}
