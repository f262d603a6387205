/*
 * Holds one column's settable properties, including nullability, two type strings and a link to
 * another Table.
 */
namespace Sharpener.Domain
{
    public class Column
    {
        public string Name { get; set; }

        public bool IsNullable { get; set; }

        public string DataType { get; set; }

        public string SQLDataType { get; set; }

        public string ConstraintType { get; set; }

        public Table ReferringTable { get; set; }
    }
}
