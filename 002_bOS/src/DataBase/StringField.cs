/*
 * Row type that holds one string, which ReadFromDataBase copies from column 0 of the reader's
 * current row.
 */
using MySql.Data.MySqlClient;

namespace bOS.DataBase
{
	public class StringField : bOSTable
	{
		private string _Id;

		public StringField() : base()
		{
		}
		
		public StringField(string Id)
		{
			_Id = Id;
		}
		
		
		public string Id
		{
			get
			{
				return _Id;
			}
			
			set 
			{
				_Id = value;
			}
		}
		
		
		public void ReadFromDataBase(MySqlDataReader reader)
		{
			Id = reader.GetString(0);
		}
	}
}
