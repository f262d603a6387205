/*
 * Runs GenerateTemplate against the live database named by SHARPENER_TEST_CONNECTION and checks
 * the files it writes into a temporary folder. xUnit builds a new instance for each test, so each
 * test gets its own random target path, and Dispose removes that folder afterwards. Files lists
 * the eleven paths expected for one table, and AssertGenerated compares the total file count and
 * then checks each of those paths.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using Xunit;

namespace Sharpener.Tests
{
    // Runs against the database that tests/run serves through the SQL Server stand-in.
    public class GenerateTemplateTests : IDisposable
    {
        /// <summary>
        /// Every test depends on this variable being set, and the wrong-password test also needs it
        /// to contain the exact text Password=sharpener.
        /// </summary>
        private readonly string connection = Environment.GetEnvironmentVariable("SHARPENER_TEST_CONNECTION");
        private readonly string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// The Exists check lets Dispose run cleanly after a test whose generator never wrote the
        /// folder.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(this.target))
            {
                Directory.Delete(this.target, true);
            }
        }

        private string[] Files(string table, string entity)
        {
            return new[]
            {
                "Shop.Domain/" + entity + ".cs",
                "Shop.Web.Mvc/Controllers/" + table + "Controller.cs",
                "Shop.Web.Mvc/Controllers/Queries/" + table + "/" + table + "Query.cs",
                "Shop.Web.Mvc/Controllers/Queries/" + table + "/I" + table + "Query.cs",
                "Shop.Web.Mvc/Controllers/ViewModels/" + table + "/" + table + "ViewModel.cs",
                "Shop.Web.Mvc/Controllers/ViewModels/" + table + "/" + table + "PageViewModel.cs",
                "Shop.Web.Mvc/Views/" + table + "/Index.cshtml",
                "Shop.Tasks/Commands/" + table + "/Delete" + entity + "Command.cs",
                "Shop.Tasks/Commands/" + table + "/SaveOrUpdate" + entity + "Command.cs",
                "Shop.Tasks/CommandHandlers/" + table + "/Delete" + entity + "CommandHandler.cs",
                "Shop.Tasks/CommandHandlers/" + table + "/SaveOrUpdate" + entity + "CommandHandler.cs"
            };
        }

        /// <summary>
        /// Arguments come in table and entity pairs, so each pair adds eleven files to the count.
        /// For example, ("Orders", "Order", "Customers", "Customer") means 22 files. Any extra file
        /// anywhere under the target, such as a sitemap, breaks the count.
        /// </summary>
        private void AssertGenerated(int count, params string[] tablesAndEntities)
        {
            Assert.Equal(count, Directory.GetFiles(this.target, "*", SearchOption.AllDirectories).Length);
            // Stepping by two reads each pair. An odd number of arguments would index past the end
            // on the last pair.
            for (int i = 0; i < tablesAndEntities.Length; i += 2)
            {
                foreach (var file in this.Files(tablesAndEntities[i], tablesAndEntities[i + 1]))
                {
                    Assert.True(File.Exists(Path.Combine(this.target, file)), file);
                }
            }
        }

        private string Read(string file)
        {
            return File.ReadAllText(Path.Combine(this.target, file));
        }

        [Fact]
        public void GeneratesTheSelectedTables()
        {
            // The leading space in " Customers" tests that a padded name still matches, because
            // the assertion below expects the Customers files. The false flag must add no sitemap,
            // or the count of 22 fails.
            new GenerateTemplate(this.connection, "Shop", this.target).Start(new[] { "Orders", " Customers" }, false);

            this.AssertGenerated(22, "Orders", "Order", "Customers", "Customer");
            var order = this.Read("Shop.Domain/Order.cs");
            Assert.Contains("public virtual Customer Customer { get; set; }", order);
            Assert.Contains("public virtual bool? Shipped { get; set; }", order);
            var controller = this.Read("Shop.Web.Mvc/Controllers/OrdersController.cs");
            Assert.Contains("Customer = (from x in customersQuery.GetCustomers() select new SelectListItem { Value = x.CustomerId.ToString(), Text = x.Name }).ToList(),", controller);
            Assert.Contains("Text = x.Description }", controller);
            // The expected text includes Environment.NewLine and eight tabs, so the generated
            // layout must match this platform's line ending exactly.
            Assert.Contains("viewModel.Shipped" + Environment.NewLine + "\t\t\t\t\t\t\t\t);", controller);
            // The expected text begins with a no-break space (U+00A0), not an ordinary space, so
            // only that exact character passes.
            Assert.Contains("\u00A0shipped" + Environment.NewLine + "\t\t\t)", this.Read("Shop.Tasks/Commands/Orders/SaveOrUpdateOrderCommand.cs"));
            var ordersView = this.Read("Shop.Web.Mvc/Views/Orders/Index.cshtml");
            Assert.Contains("c.ForeignKey(x => x.CustomerId, Model.Customer, \"Value\", \"Text\");", ordersView);
            Assert.Contains("c.ForeignKey(x => x.ProductId, Model.Product, \"Value\", \"Text\");", ordersView);
            Assert.Contains("c.Bound(x => x.Joined).Format(\"{0:dd/MM/yyyy}\");", this.Read("Shop.Web.Mvc/Views/Customers/Index.cshtml"));
        }

        [Fact]
        public void GeneratesAllTables()
        {
            new GenerateTemplate(this.connection, "Shop", this.target).Start(false);

            // Four tables at eleven files each gives 44.
            this.AssertGenerated(44, "Customers", "Customer", "Employees", "Employee", "Orders", "Order", "Products", "Product");
            // The Employees table refers to itself through Manager, and its display column is
            // FullName, in line with the descriptor rule in RuleTests.
            Assert.Contains("Manager = (from x in employeesQuery.GetEmployees() select new SelectListItem { Value = x.EmployeeId.ToString(), Text = x.FullName }).ToList(),", this.Read("Shop.Web.Mvc/Controllers/EmployeesController.cs"));
        }

        [Fact]
        public void GeneratesTheSitemap()
        {
            // With true, Web.sitemap is expected. Only three nodes are checked, so an Employees
            // node is neither required nor forbidden.
            new GenerateTemplate(this.connection, "Shop", this.target).Start(true);

            var sitemap = this.Read("Shop.Web.Mvc/Web.sitemap");
            Assert.Contains("<siteMapNode title=\"Customer\" controller=\"Customers\" action=\"Index\" />", sitemap);
            Assert.Contains("<siteMapNode title=\"Order\" controller=\"Orders\" action=\"Index\" />", sitemap);
            Assert.Contains("<siteMapNode title=\"Product\" controller=\"Products\" action=\"Index\" />", sitemap);
        }

        [Fact]
        public void AWrongPasswordGivesASqlException()
        {
            // If the connection string lacks this exact substring, Replace changes nothing, and
            // the test then fails for want of an exception.
            var template = new GenerateTemplate(this.connection.Replace("Password=sharpener", "Password=wrong"), "Shop", this.target);

            Assert.Throws<SqlException>(() => template.Start(false));
        }
    }
}
