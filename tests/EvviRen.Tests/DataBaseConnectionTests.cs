/*
 * Checks DataBaseConnection against a temporary SQLite file built by Customers: tables listed
 * apart from views, a table or view selected and its rows walked, the empty and missing cases, and
 * that Close stops further selection. Each test opens its own connection and calls Close before
 * the file is disposed. The assembly attribute below turns off parallel runs for every test class,
 * so tests that share the clipboard, open forms and ModalCloser never overlap.
 */
using System.Collections.Generic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvviRen.Tests
{
    public class DataBaseConnectionTests
    {
        /// <summary>
        /// Three customer rows, a table with no rows and a view over the London row cover every
        /// case below.
        /// </summary>
        private static SqliteFile Customers() => new SqliteFile(
            "create table Customers (Name text, City text)",
            "insert into Customers values ('Ada', 'London')",
            "insert into Customers values ('Bob', 'Paris')",
            "insert into Customers values ('Cy', 'Rome')",
            "create table Empty (Id integer)",
            "create view LondonCustomers as select * from Customers where City = 'London'");

        [Fact]
        public void Lists_tables_and_views_apart()
        {
            using (SqliteFile db = Customers())
            {
                var con = new DataBaseConnection(SqliteFile.Provider, db.ConnectionString);
                // The view appears only in ViewNames, never among the tables.
                Assert.Equal(new List<string> { "Customers", "Empty" }, con.TableNames);
                Assert.Equal(new List<string> { "LondonCustomers" }, con.ViewNames);
                con.Close();
            }
        }

        [Fact]
        public void Selected_table_gives_columns_and_walks_its_rows_within_both_ends()
        {
            using (SqliteFile db = Customers())
            {
                var con = new DataBaseConnection(SqliteFile.Provider, db.ConnectionString);
                con.SelectTable("Customers");
                DataTableAdapter t = con.SelectedTable;
                Assert.Equal(new List<string> { "Name", "City" }, t.ColumnNames);
                Assert.Equal(3, t.RowCount);
                Assert.Equal("Ada", t.CurrentRow["Name"]);
                // Stepping before the first row or past the last keeps the current row: Ada stays
                // at the start and Cy at the end.
                t.GoToPreviousRecord();
                Assert.Equal("Ada", t.CurrentRow["Name"]);
                t.GoToNextRecord();
                Assert.Equal("Bob", t.CurrentRow["Name"]);
                t.GoToLastRecord();
                t.GoToNextRecord();
                Assert.Equal("Cy", t.CurrentRow["Name"]);
                t.GoToFirstRecord();
                Assert.Equal("Ada", t.CurrentRow["Name"]);

                // A view can be selected like a table; LondonCustomers holds only Ada's row.
                con.SelectTable("LondonCustomers");
                Assert.Equal(1, con.SelectedTable.RowCount);
                con.Close();
            }
        }

        [Fact]
        public void A_table_without_rows_has_no_current_row_at_either_end()
        {
            using (SqliteFile db = Customers())
            {
                var con = new DataBaseConnection(SqliteFile.Provider, db.ConnectionString);
                con.SelectTable("Empty");
                DataTableAdapter t = con.SelectedTable;
                Assert.Equal(new List<string> { "Id" }, t.ColumnNames);
                // With no rows, neither end gives a row, and CurrentRow stays null.
                t.GoToLastRecord();
                Assert.Null(t.CurrentRow);
                t.GoToNextRecord();
                Assert.Null(t.CurrentRow);
                con.Close();
            }
        }

        [Fact]
        public void A_missing_table_is_reported_and_selects_nothing()
        {
            using (SqliteFile db = Customers())
            using (var closer = new ModalCloser(result: System.Windows.Forms.DialogResult.OK))
            {
                var con = new DataBaseConnection(SqliteFile.Provider, db.ConnectionString);
                con.SelectTable("NoSuchTable");
                // The missing table is reported in exactly one dialog, which the ModalCloser
                // answered with OK.
                Assert.Equal(1, closer.Closed);
                // After the failure SelectedTable is still an object, but it has no rows, no
                // columns and no current row.
                Assert.Equal(0, con.SelectedTable.RowCount);
                Assert.Null(con.SelectedTable.CurrentRow);
                Assert.Empty(con.SelectedTable.ColumnNames);
                con.Close();
            }
        }

        [Fact]
        public void After_close_selecting_a_table_does_nothing()
        {
            using (SqliteFile db = Customers())
            {
                var con = new DataBaseConnection(SqliteFile.Provider, db.ConnectionString);
                con.SelectTable("Customers");
                con.Close();
                // After Close the earlier selection stays: selecting Empty leaves Customers with 3
                // rows, and GetDataSet gives null.
                con.SelectTable("Empty");
                Assert.Equal(3, con.SelectedTable.RowCount);
                Assert.Null(con.GetDataSet(new List<string> { "Customers" }));
            }
        }
    }
}
