/*
 * Picks the column that best labels a table's rows. It tries an exact "Name", then an exact
 * "Description", then the first column ending in "Name", then the first ending in "Description",
 * and in that order of preference.
 */
using System.Linq;
using Sharpener.Domain;

namespace Sharpener.Helper
{
    public static class TableMethods
    {
        public static string GetTablePrimaryKeyDescriptor(this Table table)
        {
            Column column;
            //Get the name column first
            column = table.Columns.Where(x => x.Name == "Name").FirstOrDefault();
            if (column != null)
            {
                return column.Name;
            }
            else
            {
                //get the description column next
                column = table.Columns.Where(x => x.Name == "Description").FirstOrDefault();
                if (column != null)
                {
                    return column.Name;
                }
                else
                {
                    //get the first occurance of a column which ends with 'Name'
                    column = table.Columns.Where(x => x.Name.IsName()).FirstOrDefault();
                    if (column != null)
                    {
                        return column.Name;
                    }
                    else
                    {
                        // Suffix matches are ordinal and case-sensitive, and the first hit in the
                        // Columns order wins.
                        column = table.Columns.Where(x => x.Name.IsDescription()).FirstOrDefault();
                        if (column != null)
                        {
                            return column.Name;
                        }
                        else
                            return "Name";
                    }
                }
            }
        }
    }
}
