/*
 * Row type that holds one integer, which ReadFromDataBase copies from column 0 of the reader's
 * current row.
 */
using MySql.Data.MySqlClient;

namespace bOS.DataBase
{
	public class IntegerField : bOSTable
	{
		private int _Id;

		public IntegerField() : base()
		{
		}
		
		public IntegerField(int Id)
		{
			_Id = Id;
		}
		
		
		public int Id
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
		
		
		/// <summary>
		/// The reader must already be on a row, meaning Read returned true.
		/// </summary>
		public void ReadFromDataBase(MySqlDataReader reader)
		{
			Id = reader.GetInt32(0);
		}
	}
}
