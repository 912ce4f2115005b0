/*
 * Holds the DataType children of a DataTypes element, writes them back in their current order, and
 * can reorder them in place by key, type or description, either way.
 */
namespace Scenario.WorkflowEngine.DataModel.WorkflowDataTypes
{
	using System;
	using System.Xml;
	using bOS.XML;
	using bOS.XML.Data;

	/// <summary>
	/// This XML access class implement the Write and Read from XML of the data types list
	/// The following schema show the XML tag implemented
	/// 
	/// <DataTypes> 
	/// 	<DataType /> 
	/// </DataTypes>
	/// 
	/// </summary>
	public class XMLDataTypes : XMLObjectSet
	{
		
		public const string MAIN_NODE = "DataTypes";
		
		#region CONTRUCTORS
		
		public XMLDataTypes ()
		{
			Init ();
		}

		public XMLDataTypes (XmlNode nodeList)
		{
			Parse (nodeList);
		}

		#endregion //CONTRUCTORS

		#region PUBLIC METODS

		public override void Init()
		{
			RemoveAll();
		}

		/// <summary>
		/// Init empties the set before reading, so parsing twice does not duplicate entries;
		/// children not named DataType are skipped.
		/// </summary>
		public override void Parse (XmlNode nodeList)
		{
			Init();
			XmlNode n;
			for (int i=0; i<nodeList.ChildNodes.Count; i++)
			{
				n = nodeList.ChildNodes[i];
				switch (n.Name)
				{
					case XMLDataType.MAIN_NODE:
						Add(new XMLDataType(n));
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

		public enum SortFields
		{
			Key = 0,
			Type = 1,
			Description = 2
		}
		
		/// <summary>
		/// Each comparer orders two entries by the chosen string property with String.CompareTo. An
		/// entry whose property is null makes the sort throw.
		/// </summary>
		public void Sort(SortFields	sortField, bool isAscending)
		{
			switch(sortField)
			{
				case SortFields.Key: 
					// ArrayList.Sort is not stable, so entries with equal keys may swap places.
					InnerList.Sort(new KeyComparer());
					break;
				case SortFields.Type: 
					InnerList.Sort(new TypeComparer());
					break;
				case SortFields.Description: 
					InnerList.Sort(new DescriptionComparer()); 
					break;					
			}

			// Descending order is the ascending result reversed: keys B, A, C sort to A, B, C and
			// then become C, B, A.
			if (!isAscending)
				InnerList.Reverse();

		}

		private sealed class KeyComparer : System.Collections.IComparer
		{
			public int Compare(object x, object y) 
			{
				XMLDataType dtx = (XMLDataType)x;
				XMLDataType dty = (XMLDataType)y;
				return dtx.Key.CompareTo(dty.Key);
			}

		}

		private sealed class TypeComparer : System.Collections.IComparer
		{
			public int Compare(object x, object y) 
			{
				XMLDataType dtx = (XMLDataType)x;
				XMLDataType dty = (XMLDataType)y;
				return dtx.Type.CompareTo(dty.Type);
			}

		}

		private sealed class DescriptionComparer : System.Collections.IComparer
		{
			public int Compare(object x, object y) 
			{
				XMLDataType dtx = (XMLDataType)x;
				XMLDataType dty = (XMLDataType)y;
				return dtx.Description.CompareTo(dty.Description);
			}

		}
		#endregion // PUBLIC METODS

	} // XMLDataTypes
}
