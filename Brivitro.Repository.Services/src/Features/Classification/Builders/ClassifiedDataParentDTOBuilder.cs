/*
 * Builds the parent table summary of a classified column row. Id, schema, name and title are
 * copied; class comes from the table object type alone, type from that object type plus subtype,
 * and source from the table's source code. The last result is kept in a field and replaced each
 * call.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Classification.DTO;

namespace Brivitro.Repository.Services.Features.Classification.Builders;
public class ClassifiedDataParentDTOBuilder
{
    ClassifiedDataParentDTO result;
    public ClassifiedDataParentDTO Build(ClassifiedData data)
    {
        result = new ClassifiedDataParentDTO
        {
            Id = data.TableId,
            Schema = data.TableSchema,
            Name = data.TableName,
            Title = data.TableTitle,
            Class = ClassService.GetClass(data.TableObjectType),
            Type = TypeService.GetType(data.TableObjectType, data.TableSubtype),
            Source = SourceService.GetSource(data.TableSource),
        };

        return result;
    }
}
