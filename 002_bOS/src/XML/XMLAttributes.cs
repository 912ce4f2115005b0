/*
 * Stores XMLAttribute objects in order and renders them as one string, each attribute's own XML
 * preceded by a single space.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace bOS.XML
{
	public class  XMLAttributes: CollectionBase
	{
		
		public int Add( XMLAttribute attribute )
		{
			return List.Add( attribute );
		}

		public XMLAttribute this[ int index ]
		{
			get 
			{
				return( ( XMLAttribute ) List[index] ); 
			}
			set 
			{
				List[index] = value;
			}
		}

		public string GetXML()
		{
			string sRet = String.Empty;
			for(int i=0; i<this.List.Count; i++)
			{
				XMLAttribute attr = (XMLAttribute) this.List[i];
				// An empty collection yields an empty string; two attributes give " " plus the
				// first, then " " plus the second.
				sRet += " ";
				sRet += attr.GetXML();
			}
			return(sRet);
		}

		public XMLAttributes()
			
		{

		}
	}
}
