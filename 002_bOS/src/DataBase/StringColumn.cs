/*
 * Holds StringField objects in a typed list built on CollectionBase and fills it from a MySQL
 * query result, creating one StringField per row and letting that field read its values from the
 * reader's current row.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using MySql.Data.MySqlClient;


namespace bOS.DataBase
{
	public class StringColumn: System.Collections.CollectionBase, bOSTable
	{
        public StringColumn()
		{

		}


		public int Add( StringField  value )
		{
			return List.Add( value );
		}
		
		public int IndexOf( StringField  value )
		{
			return List.IndexOf( value );
		}
			
		public void Insert( int index, StringField value )
		{
			List.Insert( index, value );
		}

		public void Remove( StringField value )
		{
			List.Remove( value );
		}
		
		public Boolean Contains( StringField value )
		{
			return( List.Contains( value ) );
		}


		public void ReadFromDataBase( MySqlDataReader reader )
		{
			StringField strField = null;

			// Rows are appended to existing entries, so repeated calls accumulate rather than
			// replace.
			while( reader.Read() )
			{
				strField = new StringField();
				strField.ReadFromDataBase( reader );
				this.Add( strField );
			}

		}
	}
}
