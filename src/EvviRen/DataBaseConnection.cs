/*
 * Opens a database through the provider factory named by its invariant name, lists its tables and
 * views from the schema, and loads whole tables into DataTables or a DataSet with bracket-quoted
 * select statements. Any connection or schema failure shows a message box and leaves _dbCon null.
 * The public methods check for that null and then return null or do nothing. DataTableAdapter
 * wraps one loaded table with a row cursor that never moves outside the rows. Connect must run
 * before GetTableAndViewNames, because reading the schema needs the open connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace EvviRen
{
    /// <summary>
    /// Row cursor over one DataTable. RowCount and ColumnNames are captured at construction, so
    /// rows added to the table later are not counted.
    /// </summary>
    class DataTableAdapter
    {
        /// <summary>
        /// Zero-based row index, kept between 0 and RowCount - 1 by the move methods, and left at 0
        /// for an empty table.
        /// </summary>
        private int _nTablePos;

        public DataTableAdapter( DataTable table )
        {
            RowCount = _nTablePos = 0;
            DataTable = table;
            ColumnNames = new List<string>();
            // A null table gives RowCount 0 and an empty ColumnNames list, so CurrentRow returns
            // null instead of throwing.
            if ( DataTable == null ) return;
            RowCount = DataTable.Rows.Count;
            foreach ( DataColumn c in DataTable.Columns )
                ColumnNames.Add( c.ColumnName );
        }

        public DataTable DataTable
        { get; private set; }
        public int RowCount
        { get; private set; }
        public List<string> ColumnNames
        { get; private set; }

        public DataRow CurrentRow
        {
            get
            {
                if ( DataTable == null ) return null;
                // With no rows, Rows[0] would throw, so null is returned instead.
                if ( RowCount <= 0 ) return null;
                return DataTable.Rows[ _nTablePos ];
            }
        }

        public void GoToFirstRecord()
        {
            _nTablePos = 0;
        }
        public void GoToPreviousRecord()
        {
            if ( _nTablePos > 0 )
                _nTablePos--;
        }
        public void GoToNextRecord()
        {
            // The cursor stops at the last row. With RowCount 3 and position 2, the position stays
            // 2.
            if ( _nTablePos < RowCount - 1 )
                _nTablePos++;
        }
        public void GoToLastRecord()
        {
            // An empty table keeps the position at 0 rather than -1.
            _nTablePos = RowCount > 0 ? RowCount - 1 : 0;
        }
    }

    class DataBaseConnection
    {
        private DbConnection    _dbCon;
        private DbProviderFactory _dbProvFact;
        public DataTableAdapter SelectedTable
        {
            get;
            private set;
        }
        
        public List<string>  TableNames
        { get; private set; }
       
        public List<string> ViewNames
        { get; private set; }

        /// <summary>
        /// If Connect fails, GetTableAndViewNames still runs, and both name lists come out empty.
        /// </summary>
        public DataBaseConnection( string strDataProviderName, string strConnectionString )
        {
            Connect( strDataProviderName, strConnectionString );
            GetTableAndViewNames();
        }

        public void SelectTable( string strTableName )
        {
            if ( _dbCon == null ) return;
            // If GetTable fails it returns null, so SelectedTable becomes an adapter with a null
            // DataTable, not null itself.
            SelectedTable = new DataTableAdapter( GetTable( strTableName ) );
        }

        public void Close()
        {
            if ( _dbCon == null ) return;
            if ( _dbCon.State != ConnectionState.Closed )
                _dbCon.Close();
            _dbCon = null;
        }

        private void GetTableAndViewNames()
        {
            TableNames = new List<string>();
            ViewNames = new List<string>();
            if ( _dbCon == null ) return;
            try
            {
                // Each row of the "Tables" and "Views" schema collections carries the object's
                // name in its TABLE_NAME column.
                DataTable Sch = _dbCon.GetSchema( "Tables" );
                foreach ( DataRow Row in Sch.Rows )
                    TableNames.Add( Row[ "TABLE_NAME" ].ToString() );
                Sch = _dbCon.GetSchema( "Views" );
                foreach ( DataRow Row in Sch.Rows )
                    ViewNames.Add( Row[ "TABLE_NAME" ].ToString() );
            }
            catch ( Exception e )
            {
                // After a schema failure, the connection is dropped, so every later call treats
                // this object as unconnected.
                MessageBox.Show( e.Message, "Database connection" );
                if ( (_dbCon != null) && (_dbCon.State != ConnectionState.Closed) )
                    _dbCon.Close();
                _dbCon = null;
                _dbProvFact = null;
            }
        }

        private void Connect( string strDataProviderName, string strConnectionString )
        {
            // Reconnecting also clears SelectedTable, since that adapter belongs to the previous
            // connection.
            if ( (_dbCon != null) && (_dbCon.State != ConnectionState.Closed) )
                _dbCon.Close();
            _dbCon = null;
            _dbProvFact = null;
            SelectedTable = null;
            try
            {
                _dbProvFact = DbProviderFactories.GetFactory( strDataProviderName );
                _dbCon = _dbProvFact.CreateConnection();
                _dbCon.ConnectionString = strConnectionString;
                _dbCon.Open();
            }
            catch ( Exception e )
            {
                MessageBox.Show( e.Message, "Database connection" );
                if ( (_dbCon != null) && (_dbCon.State != ConnectionState.Closed) )
                    _dbCon.Close();
                _dbCon = null;
                _dbProvFact = null;
            }
        }

        private static string EscapeName( string strName )
        {
            // Doubles every closing bracket so the name cannot end the [ ] identifier early. For
            // example, "a]b" becomes "[a]]b]" once wrapped.
            return strName == null ? null : strName.Replace( "]", "]]" );
        }

        public DataSet GetDataSet( List<string> tableNames )
        {
            if ( _dbCon == null ) return null;
            DataSet Ds = new DataSet();
            // One adapter and one command serve every table; only CommandText changes on each pass
            // of the loop.
            DbDataAdapter DataAdapter = _dbProvFact.CreateDataAdapter();
            DbCommand DataCmd = _dbProvFact.CreateCommand();
            DataCmd.Connection = _dbCon;
            DataCmd.CommandType = CommandType.Text;
            foreach ( string t in tableNames )
            {
                DataCmd.CommandText = "select * from [" + EscapeName( t ) + "]";
                try
                {
                    DataAdapter.SelectCommand = DataCmd;
                    // The filled table is named after t. A table that fails shows a message and
                    // the loop moves on, so the returned DataSet may lack some of the requested
                    // tables.
                    DataAdapter.Fill( Ds, t );
                }
                catch ( Exception e )
                {
                    MessageBox.Show( e.Message, "DataSet" );
                }
            }
            return Ds;
        }

        private DataTable GetTable( string strTable )
        {
            if ( _dbCon == null ) return null;
            DataTable Tbl = new DataTable( strTable );
            DbDataAdapter DataAdapter = _dbProvFact.CreateDataAdapter();
            DbCommand DataCmd = _dbProvFact.CreateCommand();
            DataCmd.Connection = _dbCon;
            DataCmd.CommandType = CommandType.Text;
            DataCmd.CommandText = "select * from [" + EscapeName( strTable ) + "]";
            try
            {
                DataAdapter.SelectCommand = DataCmd;
                DataAdapter.Fill( Tbl );
            }
            catch ( Exception e )
            {
                MessageBox.Show( e.Message, "Table" );
                // A failed fill returns null rather than a partly filled table.
                Tbl = null;
            }
            return Tbl;
        }
    }
}
