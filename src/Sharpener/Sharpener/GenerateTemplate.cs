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

        public void Start(bool includeSiteMap)
        {
            var DatabaseTable = new DatabaseTable(this.databaseConnectionString);

            var databaseTables = DatabaseTable.GetAll();

            GenerateFiles(databaseTables, includeSiteMap);
        }

        public void Start(string[] tableNames, bool includeSiteMap)
        {
            var DatabaseTable = new DatabaseTable(this.databaseConnectionString);

            var databaseTables = DatabaseTable.GetByTableNames(tableNames);

            GenerateFiles(databaseTables, includeSiteMap);
        }

        private void GenerateFiles(IList<Domain.Table> tables, bool includeSiteMap)
        {
            foreach (var table in tables)
            {
                // Domain
                var DomainObject = new DomainObject(table, this.projectNamespace, this.targetLocation);
                DomainObject.Generate();

                // Controller
                var ControllerObject = new ControllerObject(table, this.projectNamespace, this.targetLocation);
                ControllerObject.Generate();

                // Query
                var QueryObject = new QueryObject(table, this.projectNamespace, this.targetLocation);
                QueryObject.Generate();

                // View Models
                var ViewModelObject = new ViewModelObject(table, this.projectNamespace, this.targetLocation);
                ViewModelObject.Generate();
                
                // Views
                var ViewObject = new ViewObject(table, this.projectNamespace, this.targetLocation);
                ViewObject.Generate();

                // Command
                var CommandObject = new CommandObject(table, this.projectNamespace, this.targetLocation);
                CommandObject.Generate();

                // Command Handler
                var CommandHandlerObject = new CommandHandlerObject(table, this.projectNamespace, this.targetLocation);
                CommandHandlerObject.Generate();
            }

            // SiteMap
            if (includeSiteMap)
            {
                var SiteMapObject = new SiteMapObject(tables, this.projectNamespace, this.targetLocation);
                SiteMapObject.Generate();
            }
        }
    }
}
