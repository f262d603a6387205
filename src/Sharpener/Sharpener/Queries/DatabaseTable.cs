/*
 * Lists base tables, leaving out sysdiagrams, from INFORMATION_SCHEMA.TABLES and fills each
 * Table's columns through DatabaseColumns. GetAll returns every table, GetByTableNames returns a
 * requested subset, and Get returns one table for use as a foreign key target. Each method opens
 * its own connection. Get flags its column reader as ForReferringTable so that a referenced table
 * does not load its own references.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Sharpener.Domain;

namespace Sharpener.Queries
{
    public class DatabaseTable
    {
        private string _databaseConnectionString;

        public DatabaseTable(string databaseConnectionString)
        {
            DatabaseConnectionString = databaseConnectionString;
        }

        public string DatabaseConnectionString
        {
            get { return _databaseConnectionString; }
            set { _databaseConnectionString = value; }
        }

        public IList<Table> GetAll()
        {
            using SqlConnection cn = new SqlConnection(DatabaseConnectionString);

            List<Table> tableCollection = new List<Table>();

            cn.Open();

            SqlCommand sCommand = new
            SqlCommand("SELECT TABLE_NAME from INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' and TABLE_NAME <> 'sysdiagrams' ORDER BY TABLE_NAME", cn);

            using SqlDataReader myreader = sCommand.ExecuteReader();

            while (myreader.Read())
            {
                Table table = new Table();
                // Each table's column read opens a separate connection, because this one holds an
                // open reader.
                DatabaseColumns databaseColumn = new DatabaseColumns();
                string tableName = myreader[0].ToString();

                databaseColumn.databaseConnectionString = DatabaseConnectionString;

                table.Name = tableName;
                table.Columns = databaseColumn.GetBy(table);

                tableCollection.Add(table);
            }

            return tableCollection;
        }

        /// <summary>
        /// Builds one numbered parameter per requested name, so names are never spliced into the
        /// SQL text.
        /// </summary>
        public IList<Table> GetByTableNames(string[] tableNames)
        {
            using SqlConnection cn = new SqlConnection(DatabaseConnectionString);

            List<Table> tableCollection = new List<Table>();

            StringBuilder sb = new StringBuilder();
            List<string> trimmedNames = new List<string>();

            foreach (string tableName in tableNames)
            {
                // For ["Orders", " Customers "] the list grows to "@tableName0,@tableName1," and
                // the names are stored trimmed as "Orders" and "Customers".
                sb.Append("@tableName" + trimmedNames.Count);
                sb.Append(",");
                // The count is read before Add, so each placeholder index matches the name's
                // position in trimmedNames and the parameter loop below.
                trimmedNames.Add(tableName.Trim());
            }
            // Drops the trailing comma; an empty tableNames array leaves the builder empty and
            // Remove(-1, 1) throws ArgumentOutOfRangeException.
            sb.Remove(sb.ToString().Length - 1, 1);

            //Open the connection           
            cn.Open();
            // Create Command
            SqlCommand sCommand = new
            SqlCommand("SELECT TABLE_NAME from INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE'  and TABLE_NAME <> 'sysdiagrams' AND TABLE_NAME IN (" + sb.ToString() + ") ORDER BY TABLE_NAME", cn);
            // Parameter names reuse the same indexes as the placeholders built above.
            for (int i = 0; i < trimmedNames.Count; i++)
            {
                sCommand.Parameters.AddWithValue("@tableName" + i, trimmedNames[i]);
            }

            // Execute command
            // fetch result using DateReader
            using SqlDataReader myreader = sCommand.ExecuteReader();

            // Names with no matching table are simply absent, and results follow name order, not
            // request order.
            while (myreader.Read())
            {
                Table table = new Table();
                DatabaseColumns databaseColumn = new DatabaseColumns();
                string tableName = myreader[0].ToString();

                databaseColumn.databaseConnectionString = DatabaseConnectionString;

                table.Name = tableName;
                table.Columns = databaseColumn.GetBy(table);

                tableCollection.Add(table);
            }

            return tableCollection;
        }

        public Table Get(string tableName)
        {
            using SqlConnection cn = new SqlConnection(DatabaseConnectionString);

            //Open the connection           
            cn.Open();
            // Create Command
            SqlCommand sCommand = new
            SqlCommand("SELECT TABLE_NAME from INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' and TABLE_NAME <> 'sysdiagrams' AND TABLE_NAME = @tableName", cn);
            sCommand.Parameters.AddWithValue("@tableName", tableName ?? string.Empty);

            // Execute command
            // fetch result using DateReader
            using SqlDataReader myreader = sCommand.ExecuteReader();

            // A missing table yields this empty Table, with Name and Columns unset, instead of
            // null.
            Table table = new Table();
            while (myreader.Read())
            {
                DatabaseColumns databaseColumn = new DatabaseColumns();
                databaseColumn.databaseConnectionString = DatabaseConnectionString;
                // Stops the columns of this table from loading their own referenced tables, which
                // ends cycles of tables referring to themselves or each other.
                databaseColumn.ForReferringTable = true;

                // The caller's spelling of the name is kept, not the one returned by the query.
                table.Name = tableName;
                table.Columns = databaseColumn.GetBy(table);
            }

            return table;
        }
    }
}
