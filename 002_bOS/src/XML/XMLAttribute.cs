/*
 * Holds one name/value pair and renders it as name="value". The value is escaped by
 * XMLNode.getValueTranscoded; the name is not. Numeric values are stored through ToString.
 */
namespace bOS.XML 
{
	public class XMLAttribute
	{
		private string	sName;
		private string	sValue;

		public XMLAttribute(string _Name, string _Value)
		{
			sName  = _Name;
			sValue = _Value;			
		}

		public XMLAttribute(string _Name, int _Value)
		{
			sName  = _Name;
			sValue = _Value.ToString();			
		}

		public XMLAttribute(string _Name, long _Value)
		{
			sName  = _Name;
			sValue = _Value.ToString();			
		}

		/// <summary>
		/// For example, name "a" with value x&lt;y gives a="x&amp;lt;y".
		/// </summary>
		public string GetXML()
		{
			string str = sName;
			str += "=\"";
			str += XMLNode.getValueTranscoded(ref sValue);
			str += "\"";

			return str;
		}
	}
}
