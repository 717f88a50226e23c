/*
 * Builds an ERD node DTO from a database object, including the DTO of its database.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.Features.Databases.Builders;
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Builders
{
    public class BaseDatabaseObjectDTOBuilder<T> : BaseObjectDTOBuilder<T> where T : BaseObjectDTO, new()
    {
        public T BuildErdNodeData(Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject databaseObject, bool contextShowSchema)
        {
            // The inherited result is replaced first, so each call starts from a new T instead of
            // reusing an earlier build.
            result = new T();
            // ShowSchemaService combines the database's ShowSchema and ShowSchemaOverride with the
            // caller's context flag, and Default receives the outcome. Database must not be null
            // here.
            bool showContextShowSchema = ShowSchemaService.GetContextShowSchema(databaseObject.Database.ShowSchema, databaseObject.Database.ShowSchemaOverride, contextShowSchema);
            Default(databaseObject, showContextShowSchema);
            result.Database = new DatabaseDTOBuilder().Build(databaseObject.Database);
            return result;
        }
    }
}
