/*
 * Writes a Web.sitemap XML file that lists one Settings entry for each database table. The
 * constructor stores the tables, the namespace and the target folder. Generate then builds the
 * XML, prepares the folder and file, and writes the text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using Sharpener.Domain;
using Sharpener.Helper;

namespace Sharpener.Tasks.Commands
{
    public class SiteMapObject
    {

        public SiteMapObject (IList<Table> databaseTables, string projectNamespace, string targetLocation) 
        {
            this.databaseTables = databaseTables;
            this.projectNamespace = projectNamespace;
            this.targetLocation = targetLocation;
        }
        public IList<Table> databaseTables { get; set; }
        public string projectNamespace { get; set; }
        public string targetLocation { get; set; }

        public void Generate()
        {
            // Joins the folder with a literal backslash, so "C:\out", "Shop" and a suffix of "Web"
            // give "C:\out\Shop.Web". The SiteMapObjectSuffix app setting must exist, or calling
            // ToString on null throws.
            string generationPath = targetLocation + "\\" + projectNamespace + "." + ConfigurationManager.AppSettings["SiteMapObjectSuffix"].ToString();
            string fileName = "Web.sitemap";
            string content = BuildSiteMapContent().ToString();

            LocalDirectory.Setup(generationPath);
            LocalFile.Setup(System.IO.Path.Combine(generationPath, fileName));

            // WriteAllText replaces any existing content with the new sitemap.
            System.IO.File.WriteAllText(System.IO.Path.Combine(generationPath, fileName), content, Encoding.UTF8);
        }

        private StringBuilder BuildSiteMapContent()
        {
            var content = new StringBuilder();
            content.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            content.AppendLine("<siteMap xmlns=\"http://schemas.microsoft.com/AspNet/SiteMap-File-1.0\" >");
            // Home and Settings stay open here; the two closing tags below must match this
            // nesting.
            content.AppendLine("<siteMapNode title=\"Home\" >");
            content.AppendLine("<siteMapNode title=\"Settings\" >");

            // Adds one leaf node per table, in list order. An empty list leaves Settings with no
            // children.
            foreach (var table in this.databaseTables)
            {
                // The title uses the singular, proper-cased table name, and the controller uses
                // the plural name.
                content.AppendLine("  <siteMapNode title=\"" + table.Name.ToSingular().ToProperName() + "\" controller=\"" + table.Name.ToPlural() + "\" action=\"Index\" />");
            }
            content.AppendLine("</siteMapNode>");
            content.AppendLine("</siteMapNode>");
            content.AppendLine("</siteMap>");


            return content;
        }
    }
    
}
