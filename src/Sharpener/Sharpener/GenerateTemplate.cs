/*
 * Drives code generation: it keeps a connection string, namespace and output folder, gets Table
 * descriptions from a DatabaseTable built on that connection string, and hands each table to a
 * series of generator objects. Both Start overloads fetch tables and then call GenerateFiles; they
 * differ only in whether all tables or named ones are requested. Every generator gets the same
 * namespace and target folder, and only the site-map generator sees the whole list.
 */
using System.Collections.Generic;
using Sharpener.Tasks.Commands;
using Sharpener.Queries;

namespace Sharpener
{
    public class GenerateTemplate
    {
        private string _databaseConnectionString;
        private string _targetLocation;
        private string _projectNamespace;

        /// <summary>
        /// Values are stored as given with no null or empty check; the form trims the connection
        /// string and namespace beforehand.
        /// </summary>
        public GenerateTemplate(string databaseConnectionString, string projectNamespace, string targetLocation)
        {
            this.databaseConnectionString = databaseConnectionString;
            this.targetLocation = targetLocation;
            this.projectNamespace = projectNamespace;
        }

        private string databaseConnectionString
        {
            get { return this._databaseConnectionString; }
            set { _databaseConnectionString = value; }
        }

        private string targetLocation
        {
            get { return this._targetLocation; }
            set { _targetLocation = value; }
        }

        private string projectNamespace
        {
            get { return this._projectNamespace; }
            set { _projectNamespace = value; }
        }

        /// <summary>
        /// Covers every table returned by GetAll.
        /// </summary>
        public void Start(bool includeSiteMap)
        {
            var databaseTable = new DatabaseTable(this.databaseConnectionString);

            var databaseTables = databaseTable.GetAll();

            GenerateFiles(databaseTables, includeSiteMap);
        }

        /// <summary>
        /// Names go to GetByTableNames exactly as the caller split them, untrimmed.
        /// </summary>
        public void Start(string[] tableNames, bool includeSiteMap)
        {
            var databaseTable = new DatabaseTable(this.databaseConnectionString);

            var databaseTables = databaseTable.GetByTableNames(tableNames);

            GenerateFiles(databaseTables, includeSiteMap);
        }

        /// <summary>
        /// Each table runs through all seven generators in order before the next begins; an empty
        /// list writes nothing per table but still builds the site map when requested.
        /// </summary>
        private void GenerateFiles(IList<Domain.Table> tables, bool includeSiteMap)
        {
            foreach (var table in tables)
            {
                // Domain
                var domainObject = new DomainObject(table, this.projectNamespace, this.targetLocation);
                domainObject.Generate();

                // Controller
                var controllerObject = new ControllerObject(table, this.projectNamespace, this.targetLocation);
                controllerObject.Generate();

                // Query
                var queryObject = new QueryObject(table, this.projectNamespace, this.targetLocation);
                queryObject.Generate();

                // View Models
                var viewModelObject = new ViewModelObject(table, this.projectNamespace, this.targetLocation);
                viewModelObject.Generate();
                
                // Views
                var viewObject = new ViewObject(table, this.projectNamespace, this.targetLocation);
                viewObject.Generate();

                // Command
                var commandObject = new CommandObject(table, this.projectNamespace, this.targetLocation);
                commandObject.Generate();

                // Command Handler
                var commandHandlerObject = new CommandHandlerObject(table, this.projectNamespace, this.targetLocation);
                commandHandlerObject.Generate();
            }

            // SiteMap
            if (includeSiteMap)
            {
                // Built once from the full list, after all per-table output is done.
                var siteMapObject = new SiteMapObject(tables, this.projectNamespace, this.targetLocation);
                siteMapObject.Generate();
            }
        }
    }
}
