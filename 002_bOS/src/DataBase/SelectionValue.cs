/*
 * Row type that holds an id and a display text. ReadFromDataBase reads both as strings from a
 * MySqlDataReader row.
 */
using MySql.Data.MySqlClient;

namespace bOS.DataBase
{
	public class SelectionValue : bOSTable
	{
		private string _Id;
		private string _Text;

		public SelectionValue() : base()
		{
		}
		
		public SelectionValue(string Id, string Text)
		{
			_Id = Id;
			_Text = Text;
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
		
		
		public string Text
		{
			get
			{
				return _Text;
			}
			
			set 
			{
				_Text = value;
			}
		}
		
		
		/// <summary>
		/// Depends on the query's column order: column 0 becomes Id and column 1 becomes Text. The
		/// reader must already be on a row.
		/// </summary>
		public void ReadFromDataBase(MySqlDataReader reader)
		{
			Id = reader.GetString(0);
			Text = reader.GetString(1);
		}
	}
}
