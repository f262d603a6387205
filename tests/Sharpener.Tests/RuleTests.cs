/*
 * Tests the pure naming and mapping helpers without any database: SQL type names to C# type names,
 * case and name conversions, singular and plural forms, and the rule that picks a table's display
 * column.
 */
using System.Linq;
using Sharpener.Domain;
using Sharpener.Helper;
using Sharpener.Queries;
using Xunit;

namespace Sharpener.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ToDotNetMapsSqlTypesAndFallsBackToString()
        {
            // A bigint is expected to map to int, not long.
            Assert.Equal("int", TypeConvert.ToDotNet("bigint"));
            Assert.Equal("bool", TypeConvert.ToDotNet("bit"));
            Assert.Equal("DateTime", TypeConvert.ToDotNet("date"));
            Assert.Equal("decimal", TypeConvert.ToDotNet("money"));
            Assert.Equal("Guid", TypeConvert.ToDotNet("uniqueidentifier"));
            Assert.Equal("float", TypeConvert.ToDotNet("real"));
            // Types with no mapping, such as xml and geography, fall back to string.
            Assert.Equal("string", TypeConvert.ToDotNet("xml"));
            Assert.Equal("string", TypeConvert.ToDotNet("geography"));
        }

        [Fact]
        public void NameConversions()
        {
            Assert.Equal("Customer", "CustomerId".ToRelativeName());
            Assert.Equal("Quantity", "Quantity".ToRelativeName());
            Assert.Equal("orderLines", "OrderLines".ToVariableCase());
            Assert.Equal("Order Line Items", "OrderLineItems".ToProperName());
            Assert.Equal(string.Empty, " ".ToProperName());
            Assert.Equal("order-line-items", "OrderLineItems".ToJavascriptVariableName());
            Assert.Equal(string.Empty, "".ToJavascriptVariableName());
        }

        [Fact]
        public void SingularAndPluralNames()
        {
            Assert.Equal("Order", "Orders".ToSingular());
            Assert.Equal("Order", "Order".ToSingular());
            Assert.Equal("Customers", "Customer".ToPlural());
            Assert.Equal("Customers", "Customers".ToPlural());
            // The irregular forms Person/People and Child/Children show that singular and plural
            // conversion goes beyond adding or removing an s.
            Assert.Equal("Person", "People".ToSingular());
            Assert.Equal("Children", "Child".ToPlural());
        }

        [Fact]
        public void PrimaryKeyDescriptorPrefersNameThenDescriptionThenTheirEndings()
        {
            Assert.Equal("Name", Describe("Code", "Description", "Name"));
            Assert.Equal("Description", Describe("Code", "ShortName", "Description"));
            Assert.Equal("ShortName", Describe("Code", "LongDescription", "ShortName"));
            Assert.Equal("LongDescription", Describe("Code", "LongDescription"));
            Assert.Equal("FullName", Describe("Id", "FullName"));
            // With no Name or Description column and no column ending in either, the expected
            // result is the literal "Name", even though no such column exists.
            Assert.Equal("Name", Describe("Code", "Price"));
        }

        private static string Describe(params string[] columnNames)
        {
            // Only column names are set, so the descriptor choice can rest on nothing but the
            // names.
            var table = new Table { Columns = columnNames.Select(n => new Column { Name = n }).ToList<Column>() };
            return table.GetTablePrimaryKeyDescriptor();
        }
    }
}
