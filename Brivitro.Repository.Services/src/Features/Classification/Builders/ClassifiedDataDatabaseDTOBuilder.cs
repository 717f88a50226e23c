/*
 * Builds the database summary of a classified column row: id and title are copied, while DBMS and
 * class are resolved from the stored type and class codes. The result is also kept in a field and
 * replaced each call.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Classification.DTO;

namespace Brivitro.Repository.Services.Features.Classification.Builders;
public class ClassifiedDataDatabaseDTOBuilder
{
    ClassifiedDataDatabaseDTO result;
    public ClassifiedDataDatabaseDTO Build(ClassifiedData data)
    {
        result = new ClassifiedDataDatabaseDTO
        {
            Id = data.DatabaseId,
            Title = data.DatabaseTitle,
            Dbms = DbmsService.GetDbms(data.DatabaseType),
            Class = ClassService.GetClass(data.DatabaseClass),
        };

        return result;
    }
}
