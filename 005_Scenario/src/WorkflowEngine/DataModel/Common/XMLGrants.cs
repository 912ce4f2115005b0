/*
 * Holds a list of XMLGrant objects read from and written to a Grants XML element. Parse clears the
 * list, then adds one XMLGrant for each child whose name equals XMLGrant.MAIN_NODE and skips every
 * other child. GetXMLNode rebuilds the element from the current entries in list order, and
 * GetGrant and Sort work on that same list.
 */
using System;
using System.Xml;
using System.Collections;

using Scenario.WorkflowEngine.DataModel.Exception;

using bOS.XML;
using bOS.XML.Data;

namespace Scenario.WorkflowEngine.DataModel.Common
{
	public class XMLGrants : XMLObjectSet
	{
		public const string MAIN_NODE = "Grants";

		public XMLGrants()
		{
			Init();
		}

		public XMLGrants(XmlNode nodeList)
		{
			Parse(nodeList);
		}

		override public void Init()
		{
			base.RemoveAll();
		}

		override public void Parse(XmlNode nodeList)
		{
			Init();

			for (int i=0 ; i < nodeList.ChildNodes.Count ; i++)
			{
				XmlNode node = nodeList.ChildNodes[i];
				switch (node.Name)
				{	
					case XMLGrant.MAIN_NODE :
						Add(new XMLGrant(node));
						break;
					default :
						break;
				}						
			}
		}

		override public XMLNode GetXMLNode()
		{
			XMLNode completeNode = new XMLNode(MAIN_NODE);

			for (int i=0; i < Count; i++)
			{
				completeNode.AddNode(this[i].GetXMLNode());
			}

			return completeNode;			
		}

		public XMLGrant GetGrant(string sType)
		{
			for (int i=0; i< base.Count; i++)
			{
				XMLGrant tmpGrant = (XMLGrant) base.List[i];

				// The scan is linear and returns the first grant whose Type equals sType, so on
				// duplicates later entries are never returned; with no match it throws
				// GrantNotFound instead of returning null.
				if (tmpGrant.Type == sType)
					return tmpGrant;
			}

			throw new GrantNotFound("Grant Not Found");
		}

		#region Sort Helper
		public enum SortFields
		{
			Type,
			Enabled		
		}

		public void Sort(SortFields sortField, bool isAscending)
		{
			switch(sortField)
			{
				case SortFields.Enabled:
					InnerList.Sort(new EnabledComparer());
					break;
				case SortFields.Type:
					InnerList.Sort(new TypeComparer());
					break;
			}
			
			// Descending order comes from sorting ascending and then reversing the whole list.
			if (!isAscending)
				InnerList.Reverse();
		}

		#region Order by type
		class TypeComparer : IComparer
		{
			#region IComparer Members
			public int Compare(object x, object y)
			{
				XMLGrant sX = (XMLGrant)x;
				XMLGrant sY = (XMLGrant)y;
				
				// x's Type must not be null, since CompareTo is called on it.
				return sX.Type.CompareTo(sY.Type);
			}

			#endregion
		}
		#endregion

		#region Order by Enabled
		class EnabledComparer : IComparer
		{
			#region IComparer Members
			public int Compare(object x, object y)
			{
				XMLGrant sX = (XMLGrant)x;
				XMLGrant sY = (XMLGrant)y;
				
				return sX.Enabled.CompareTo(sY.Enabled);
			}
		
			#endregion
		}
		#endregion

		#endregion
	}
}
