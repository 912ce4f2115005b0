/*
 * Builds an XML element tree in memory: a name, a text value, attributes and child nodes. GetXML
 * turns it into text recursively, writing each child one level deeper.
 */
using System.Text;

namespace bOS.XML 
{
	/// <summary>
	/// '&amp;', '&lt;', '&gt;' and '&quot;' in values are escaped. Names are written exactly as given.
	/// </summary>
	public class XMLNode
	{
		/// <summary>
		/// These two arrays are parallel: the character at index i is replaced by the code at the
		/// same index.
		/// </summary>
		static private char[]  vSpecialCharacter = new char[] {'&', '<', '>', '"'};
		static private string[] vSpecialCode = new string [] {"&amp;", "&lt;", "&gt;", "&quot;"};

		private string	sName = string.Empty;
		private string	sValue = string.Empty;

		private XMLAttributes vAttributes = new XMLAttributes();
		private XMLNodes 	  vNodes = new XMLNodes();

		public XMLNode()
		{
			
		}

		public XMLNode(string _Name)
		{
			sName = _Name;
		}

		public XMLNode(string _Name, string _Value)
		{
			sName  = _Name;
			sValue = _Value;			
		}

		public XMLNode(string _Name, int _Value)
		{
			sName  = _Name;
			sValue = _Value.ToString();			
		}
		
		public XMLNode(string _Name, long _Value)
		{
			sName  = _Name;
			sValue = _Value.ToString();			
		}

		public void	SetValue(string _Value)
		{
			sValue = _Value;
		}

		public void	SetName(string _Value)
		{
			sName = _Value;
		}

		public int AddAttribute(XMLAttribute attribute)
		{
			return vAttributes.Add(attribute);
		}

		public int AddNode(XMLNode node)
		{
			return vNodes.Add(node);
		}

		/// <summary>
		/// Each character is checked against the special characters, and the first match is
		/// replaced by its code. A null value gives "". For example, a"b&amp;c becomes
		/// a&amp;quot;b&amp;amp;c. The ref argument itself is never changed.
		/// </summary>
		public static string getValueTranscoded(ref string sValue)
		{
			if (sValue == null) 
				return string.Empty;

			StringBuilder sb = new StringBuilder();	
			
			for (int xIndexString = 0; xIndexString < sValue.Length; ++ xIndexString)
			{
				bool bReplace = true;
				for (int xIndex = 0; xIndex < vSpecialCharacter.Length && bReplace; ++ xIndex)
				{
					if (sValue[xIndexString] == (vSpecialCharacter[xIndex]))
				{
						sb.Append((vSpecialCode[xIndex]));
					bReplace = false;
				}
				}
				if (bReplace)
					sb.Append (sValue[xIndexString]);

			}

			return sb.ToString();
		}

		/// <summary>
		/// The text value is written before any children. For example, with indenting at level 1, a
		/// node "n" with value "v" and no children gives a tab, then &lt;n&gt;v&lt;/n&gt;, then
		/// CRLF. When the node has children, a line break follows the open tag, and the close tag
		/// is tabbed to the node's own level.
		/// </summary>
		public string GetXML(bool bIndent, int iLevel)
		{		
			StringBuilder str = new StringBuilder();
			StringBuilder sTab = new StringBuilder();
			string sCarriage = "\r\n";

			if (bIndent)
			{
				for (int i=0; i<iLevel; ++i)
					sTab.Append('\t');
			}
			else
			{
				// Without indenting, iLevel has no effect and the output has no tabs or line
				// breaks.
				sCarriage = "";
			}

			str.Append(sTab.ToString());
			str.Append("<");
			str.Append(sName);
			str.Append(vAttributes.GetXML());
			str.Append(">");
			if (vNodes.Count > 0)
			{
				str.Append(sCarriage);
			}

			str.Append(getValueTranscoded(ref sValue));
			str.Append(vNodes.GetXML(bIndent, iLevel+1));
			

			if (vNodes.Count > 0)
			{
				str.Append(sTab.ToString());
			}

			str.Append("</");
			str.Append(sName);
			str.Append(">");
			str.Append(sCarriage);

			return str.ToString();
		}
	}

}
