/*
 * Stores XMLNode children in order; its XML is every node's rendering joined with nothing between
 * them, all using the same indent flag and level.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace bOS.XML
{
	public class XMLNodes: CollectionBase
	{
		public int Add( XMLNode node )
		{
			return List.Add( node );
		}

		public XMLNode this[ int index ]
		{
			get 
			{
				return( ( XMLNode ) List[index] ); 
			}
			set 
			{
				List[index] = value;
			}
		}

		public string GetXML(bool bIndent, int iLevel)
		{
			StringBuilder sbRet = new StringBuilder();
			for(int i=0; i<this.List.Count; i++)
			{
				XMLNode node = this[i];
				sbRet.Append(node.GetXML(bIndent, iLevel));
			}
			return (sbRet.ToString());
		}

		public  XMLNodes()
			
		{
		}
	}
}
