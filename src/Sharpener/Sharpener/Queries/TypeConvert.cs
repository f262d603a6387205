/*
 * Maps a SQL Server type name, as found in the DATA_TYPE column of INFORMATION_SCHEMA.COLUMNS, to
 * the name of a C# type, returned as text for use in generated code.
 */
using System;

namespace Sharpener.Queries
{
    public class TypeConvert
    {
        /// <summary>
        /// Every check runs, but the literals are distinct, so at most one assignment happens.
        /// Comparisons are ordinal and case-sensitive, so "INT", null or any unlisted type keeps
        /// the default "string".
        /// </summary>
        public static string ToDotNet(string sqlDataType)
        {
            string typeName = "string";
            if (sqlDataType == "bigint")
                typeName = "int";
            if (sqlDataType == "binary")
                typeName = "byte[]";
            if (sqlDataType == "bit")
                typeName = "bool";
            if (sqlDataType == "char")
                typeName = "string";
            if (sqlDataType == "date")
                typeName = "DateTime";
            if (sqlDataType == "datetime")
                typeName = "DateTime";
            if (sqlDataType == "datetimeoffset")
                typeName = "DateTimeOffset";
            if (sqlDataType == "decimal")
                typeName = "decimal";
            // SQL float is an 8-byte value, hence double, while the 4-byte real below maps to
            // float.
            if (sqlDataType == "float")
                typeName = "double";
            if (sqlDataType == "image")
                typeName = "byte[]";
            if (sqlDataType == "int")
                typeName = "int";
            if (sqlDataType == "money")
                typeName = "decimal";
            if (sqlDataType == "nchar")
                typeName = "string";
            if (sqlDataType == "ntext")
                typeName = "string";
            if (sqlDataType == "numeric")
                typeName = "decimal";
            if (sqlDataType == "nvarchar")
                typeName = "string";
            if (sqlDataType == "real")
                typeName = "float";
            // rowversion and timestamp name the same SQL Server type, and both map to byte[].
            if (sqlDataType == "rowversion")
                typeName = "byte[]";
            if (sqlDataType == "smalldatetime")
                typeName = "DateTime";
            if (sqlDataType == "smallint")
                typeName = "int";
            if (sqlDataType == "smallmoney")
                typeName = "decimal";
            // sql_variant can hold values of many types, so it maps to object.
            if (sqlDataType == "sql_variant")
                typeName = "object";
            if (sqlDataType == "text")
                typeName = "string";
            if (sqlDataType == "time")
                typeName = "TimeSpan";
            if (sqlDataType == "timestamp")
                typeName = "byte[]";
            // tinyint is unsigned 0 to 255, which matches C# byte.
            if (sqlDataType == "tinyint")
                typeName = "byte";
            // uniqueidentifier values are 16-byte GUIDs, matching System.Guid.
            if (sqlDataType == "uniqueidentifier")
                typeName = "Guid";
            if (sqlDataType == "varbinary")
                typeName = "byte[]";
            if (sqlDataType == "varchar")
                typeName = "string";
            if (sqlDataType == "xml")
                typeName = "string";
            return typeName;
        }
    }
}
