/*
 * Holds IntegerField objects in a typed list built on CollectionBase and fills it from a MySQL
 * query result, creating one IntegerField per row and letting that field read its values from the
 * reader's current row.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using MySql.Data.MySqlClient;


namespace bOS.DataBase
{
	public class IntegerColumn: System.Collections.CollectionBase, bOSTable
	{

		public IntegerColumn()
		{

		}


		public int Add( IntegerField  value )
		{
			return List.Add( value );
		}
		
		public int IndexOf( IntegerField  value )
		{
			return List.IndexOf( value );
		}
			
		public void Insert( int index, IntegerField value )
		{
			List.Insert( index, value );
		}

		public void Remove( IntegerField value )
		{
			List.Remove( value );
		}
		
		public Boolean Contains( IntegerField value )
		{
			return( List.Contains( value ) );
		}



		public void ReadFromDataBase( MySqlDataReader reader )
		{
			IntegerField intField= null;

			// Rows are appended to whatever the list already holds, so a second call adds to the
			// list rather than replacing it.
			while( reader.Read() )
			{
				// A fresh field per row keeps each list entry distinct; reusing one instance would
				// add the same reference once per row.
				intField = new IntegerField();
				intField.ReadFromDataBase( reader );
				this.Add( intField );
			}

		}


	}
}
