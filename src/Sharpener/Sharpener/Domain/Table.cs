/*
 * Holds a table name and its Column list, both unset by default.
 */
using System.Collections.Generic;

namespace Sharpener.Domain
{
    public class Table
    {
        public string Name { get; set; }

        public IList<Column> Columns { get; set; }
    }
}
