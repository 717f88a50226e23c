/*
 * Represents one database as a search filter with its hit count. It is built from a DatabaseFilter
 * row, with the subtype resolved through DbmsService and the type through ClassService. It can
 * also be rebuilt by Newtonsoft.Json through the private constructor.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Newtonsoft.Json;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class DatabaseFilterDTO
{
    public int Id { get; private set; }
    public string DisplayName { get; private set; }
    public ValueNameDTO ObjectType { get; private set; }
    public ValueNameDTO ObjectSubtype { get; private set; }
    public int Count { get; private set; }

    /// <summary>
    /// Newtonsoft.Json uses this constructor when deserializing, matching parameter names to JSON
    /// properties, because the setters are private.
    /// </summary>
    [JsonConstructor]
    private DatabaseFilterDTO(int id, string displayName, ValueNameDTO objectType, ValueNameDTO objectSubtype, int count)
    {
        Id = id;
        DisplayName = displayName;
        ObjectType = objectType;
        ObjectSubtype = objectSubtype;
        Count = count;
    }

    public DatabaseFilterDTO()
    {
    }

    public DatabaseFilterDTO(DatabaseFilter model)
    {
        Id = model.Id;
        Count = model.Count;
        DisplayName = model.Name;
        ObjectSubtype = DbmsService.GetDbms(model.Subtype);
        ObjectType = ClassService.GetClass(model.Type);
    }
}
