/*
 * Checks the initial state of SharpenerForm and how the filled-in text boxes and the radio buttons
 * switch the Generate button.
 */
using System.Windows.Forms;
using Xunit;

namespace Sharpener.Tests
{
    public class SharpenerFormTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search includes nested controls. A missing name throws on [0], and a control of
            // the wrong type throws on the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void StartChecksSelectedTablesAndDisablesGenerate()
        {
            using (var form = new SharpenerForm())
            {
                // The form is shown so that its start-up handlers run before the state is checked.
                form.Show();

                Assert.True(Find<RadioButton>(form, "rdoSelect").Checked);
                Assert.False(Find<Button>(form, "btnGenerate").Enabled);
            }
        }

        [Fact]
        public void EntryCheckEnablesGenerateOnlyWhenEntriesAreFilled()
        {
            using (var form = new SharpenerForm())
            {
                form.Show();
                var generate = Find<Button>(form, "btnGenerate");
                var tables = Find<TextBox>(form, "txtTables");
                var projectNamespace = Find<TextBox>(form, "txtProjectNamespace");

                Find<TextBox>(form, "txtDatabaseConnectionString").Text = "Data Source=.;Initial Catalog=Shop";
                projectNamespace.Text = "Shop";
                // Generate stays off here because the selected-tables option is checked by default
                // and the tables box is still empty.
                Assert.False(generate.Enabled);
                tables.Text = "Orders;Customers";
                Assert.True(generate.Enabled);
                // A namespace of only whitespace counts as empty.
                projectNamespace.Text = " ";
                Assert.False(generate.Enabled);

                projectNamespace.Text = "Shop";
                // Choosing all tables enables Generate without any table list, and it clears the
                // tables box.
                Find<RadioButton>(form, "rdoAll").Checked = true;
                Assert.True(generate.Enabled);
                Assert.Equal(string.Empty, tables.Text);
            }
        }
    }
}
