/*
 * Reads a module title and the title of its database from a data reader row and joins them for
 * display. The reader constructor calls Initialize at once.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Modules
{
    public class ModuleTitleWithDatabaseTitle : IInitializable
    {
        public string ModuleTitle { get; set; }
        public string DatabaseTitle { get; set; }
        /// <summary>
        /// The database title is added in parentheses only when it is not empty, e.g. "Sales" and
        /// "CRM" give "Sales (CRM)", while a null database title gives just "Sales".
        /// </summary>
        public string ModuleTitleWithDatabase 
        { 
            get {
                return string.IsNullOrEmpty(DatabaseTitle) 
                ? ModuleTitle 
                : ModuleTitle + " (" + DatabaseTitle + ")";
            }
        }

        public ModuleTitleWithDatabaseTitle()
        {

        }

        public ModuleTitleWithDatabaseTitle(DbDataReader data)
        {
            this.Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            ModuleTitle = data.Field<string>("module_title");
            DatabaseTitle = data.Field<string>("database_title");
        }
    }
}
