/*
 * Reads one table's columns from SQL Server's INFORMATION_SCHEMA views in ordinal order. Each
 * column carries its nullability, SQL type, mapped .NET type and constraint type. For a foreign
 * key, it also carries the referenced table, loaded through DatabaseTable.Get. That call builds
 * another DatabaseColumns with ForReferringTable set, so reference loading stops after one level.
 * The connection string must be set before GetBy is called.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Sharpener.Domain;
using Sharpener.Helper;

namespace Sharpener.Queries
{
    public class DatabaseColumns
    {
        //Database Connection String
        private string _databaseConnectionString;

        public string databaseConnectionString
        {
            get { return _databaseConnectionString; }
            set { _databaseConnectionString = value; }
        }

        //The columns of a referring table leave their own referring tables unread,
        //so that tables which refer to themselves or to each other end
        public bool ForReferringTable { get; set; }

        /// <summary>
        /// COLUMNS is right-joined so that columns without any constraint still appear. KCU2 and
        /// CST give the constraint a column belongs to. RCN and KCU follow a foreign key to the
        /// unique constraint it targets, whose table becomes REFERENTIAL_TABLE_SOURCE.
        /// </summary>
        public IList<Column> GetBy(Table table)
        {
            using SqlConnection cn = new SqlConnection(databaseConnectionString);

            List<Column> columnCollection = new List<Column>();

            //Open the connection           
            cn.Open();
            // Create Command
            SqlCommand sCommand = new
            SqlCommand("SELECT " +
                                 "COL.COLUMN_NAME, " +
                                 "COL.IS_NULLABLE, " +
                                 "COL.DATA_TYPE, " +
                                 "CST.CONSTRAINT_TYPE," +
                                 "KCU.TABLE_NAME AS REFERENTIAL_TABLE_SOURCE" +
                                 " FROM " +
                                 "INFORMATION_SCHEMA.KEY_COLUMN_USAGE KCU" +
                                 " INNER JOIN " +
                                 "INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS RCN" +
                                 " ON KCU.CONSTRAINT_NAME = RCN.UNIQUE_CONSTRAINT_NAME " +
                                 "RIGHT OUTER JOIN " +
                                 "INFORMATION_SCHEMA.KEY_COLUMN_USAGE KCU2" +
                                 " INNER JOIN " +
                                 "INFORMATION_SCHEMA.TABLE_CONSTRAINTS CST" +
                                 " ON KCU2.CONSTRAINT_NAME = CST.CONSTRAINT_NAME " +
                                 "AND KCU2.TABLE_NAME = CST.TABLE_NAME " +
                                 "ON RCN.CONSTRAINT_NAME = KCU2.CONSTRAINT_NAME " +
                                 "RIGHT OUTER JOIN " +
                                 "INFORMATION_SCHEMA.COLUMNS COL" +
                                 " ON KCU2.TABLE_NAME = COL.TABLE_NAME " +
                                 "AND KCU2.COLUMN_NAME = COL.COLUMN_NAME" +
                                 " WHERE " +
                                 "COL.TABLE_NAME = @tableName " +
                                 " GROUP BY  COL.COLUMN_NAME, " +
                                 "COL.IS_NULLABLE, " +
                                 "COL.DATA_TYPE, " +
                                 "CST.CONSTRAINT_TYPE," +
                                 "KCU.TABLE_NAME, " +
                                 "COL.ORDINAL_POSITION" +
                                " ORDER BY " +
                                 "COL.ORDINAL_POSITION"
                                 , cn);
            // A null name is sent as an empty string, which matches no table, so the list comes
            // back empty.
            sCommand.Parameters.AddWithValue("@tableName", table.Name ?? string.Empty);

            // Execute command
            // fetch result using DateReader
            using SqlDataReader myreader = sCommand.ExecuteReader();

            while (myreader.Read())
            {
                Column column = new Column();
                column.Name = myreader[0].ToString();
                // IS_NULLABLE holds "YES" or "NO"; anything else counts as not nullable.
                if (myreader[1].ToString() == "YES")
                {
                    column.IsNullable = true;
                }
                else
                {
                    column.IsNullable = false;
                }
                column.SQLDataType = myreader[2].ToString();
                // Types TypeConvert does not know map to "string".
                column.DataType = TypeConvert.ToDotNet(myreader[2].ToString());
                // Columns outside any constraint read DBNull here, whose ToString gives an empty
                // string, so ConstraintType is "" rather than null.
                column.ConstraintType = myreader[3].ToString();

                // DatabaseTable.Get opens its own connection, since this connection's reader is
                // still open.
                DatabaseTable databaseTable = new DatabaseTable(databaseConnectionString);
                // Non-foreign-key columns pass "" to Get, which finds no table and returns an
                // empty Table with Name unset rather than null.
                if (!this.ForReferringTable)
                    column.ReferringTable = databaseTable.Get(myreader[4].ToString());

                columnCollection.Add(column);
            }

            return columnCollection;
        }
    }
}
