/*
 * Holds SelectionValue objects in a typed CollectionBase list that is filled row by row from a
 * MySQL reader, searched by Id and sorted by Text. Lookup, sorting and the index-based members all
 * share one underlying list, so a sort changes both the order GetById scans in and the positions
 * IndexOf reports.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

using bOS.DataBase; 


namespace bOS.DataBase
{
    public class SelectionValuesCollection : System.Collections.CollectionBase, bOSTable
    {
        public SelectionValuesCollection()
		{
			
		}

        /// <summary>
        /// Scans linearly in current list order and returns the first entry whose Id compares equal
        /// to sId, or null when none does; a null sId never matches because string CompareTo with
        /// null gives a positive value.
        /// </summary>
        public SelectionValue GetById(string sId)
        {
            SelectionValue retValue = null;

            for ( int i = 0; i < this.Count; i ++ )
            {
                retValue = this[i];

                if ( retValue.Id.CompareTo( sId )  == 0)
                {
                    return retValue;
                }
            }
            return null; 
        }


		public SelectionValue this[ int index ]
		{
			get 
			{
				return( ( SelectionValue ) List[index] ); 
			}
			set 
			{
				List[index] = value;
			}
		}


		public int Add( SelectionValue  value )
		{
			return List.Add( value );
		}
			
		public int IndexOf( SelectionValue  value )
		{
			return List.IndexOf( value );
		}
			
		public void Insert( int index, SelectionValue value )
		{
			List.Insert( index, value );
		}

		public void Remove( SelectionValue value )
		{
			List.Remove( value );
		}
		
		public Boolean Contains( SelectionValue value )
		{
			return( List.Contains( value ) );
		}


		public void ReadFromDataBase( MySqlDataReader reader )
		{
			SelectionValue sVal =  null;

			// Each row gets its own SelectionValue, which reads its fields from the reader's
			// current row before being appended.
			while( reader.Read() )
			{
				sVal = new SelectionValue();
				sVal.ReadFromDataBase( reader );
				this.Add( sVal );
			}
		}

        #region SELECTIONVALUE SORT

        /// <summary>
        /// Casts both arguments to SelectionValue and orders them by Text with the culture-aware
        /// string comparison.
        /// </summary>
        private sealed class SelectionValueComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                SelectionValue s1 = (SelectionValue)x;
                SelectionValue s2 = (SelectionValue)y;
                return s1.Text.CompareTo(s2.Text);
            }
        }
        #endregion

        public enum SelectionValueSortFields
        {
            Text
        } 
        /// <summary>
        /// Sorts the inner list ascending by Text, then reverses it for descending order. Example:
        /// texts "b", "a", "c" sort to a, b, c and with isAscending false end as c, b, a.
        /// </summary>
        public void Sort
            (
                SelectionValuesCollection.SelectionValueSortFields sortField,
                Boolean isAscending
            )
        {

            switch (sortField)
            {
                case SelectionValuesCollection.SelectionValueSortFields.Text:
                    // The list sort is not stable, so entries with equal Text may change their
                    // relative order.
                    InnerList.Sort(new SelectionValuesCollection.SelectionValueComparer());
                    break;
            }

            if (!isAscending)
                InnerList.Reverse();
        }
   


    }


}
