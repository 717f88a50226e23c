/*
 * Wraps a sequence of objects and their custom field definitions in a new CollectionDTO, keeps it
 * in a field and returns it; each Build replaces the previous one.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;

namespace Brivitro.Repository.Services.Builders;
public class CollectionDTOBuilder<TObject> where TObject : class
{
    private CollectionDTO<TObject> result;
    public CollectionDTO<TObject> Build(IEnumerable<TObject> objects, IEnumerable<CustomFieldDefinitionDTO> definitions)
    {
        result = new CollectionDTO<TObject>
        {
            Objects = objects,
            CustomFieldDefinitions = definitions
        };
        return result;
    }
}
