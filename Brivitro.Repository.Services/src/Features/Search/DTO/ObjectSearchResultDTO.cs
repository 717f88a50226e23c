/*
 * Shapes a flat search row into the display form of either the matched object or its parent.
 * Callers create an empty instance and call one of the two Build methods, which fill it from
 * different columns of the same row and return the instance. The private constructor lets
 * Newtonsoft.Json rebuild it.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Newtonsoft.Json;
using Brivitro.Repository.Services.Tools;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class ObjectSearchResultDTO
{
    public int Id { get; private set; }
    public ValueNameDTO Type { get; private set; }
    public ValueNameDTO Subtype { get; private set; }
    public string DisplayName { get; private set; }
    public string Title { get; private set; }
    public string Path { get; private set; }
    public ValueNameDTO Source { get; private set; }
    public ValueNameDTO Status { get; private set; }
    public string Description { get; private set; }
    public int? IconId { get; private set; }
    public int? Counter { get; private set; }

    [JsonConstructor]
    private ObjectSearchResultDTO(int id, ValueNameDTO type, ValueNameDTO subtype, string displayName, string title, string path,
        ValueNameDTO source, ValueNameDTO status, string description, int? iconId, int? counter)
    {
        Id = id;
        Type = type;
        Subtype = subtype;
        DisplayName = displayName;
        Title = title;
        Path = path;
        Source = source;
        Status = status;
        Description = description;
        IconId = iconId;
        Counter = counter;
    }

    public ObjectSearchResultDTO()
    {
    }
    
    /// <summary>
    /// Resolves class, subtype, source and status through the lookup services. The display name
    /// leaves out the title and includes the schema as ShowSchemaService decides from the row's
    /// setting and its override. counter is copied as given and may be null.
    /// </summary>
    public ObjectSearchResultDTO BuildAsObject(SearchModel model, int? counter)
    {
        Id = model.Id;
        Type = ClassService.GetClass(model.ObjectType);
        Subtype = TypeService.GetType(model.ObjectType, model.Subtype, model.SubtypeName);
        DisplayName = DisplayNameHelper.GetDisplayNameWithoutTitle(
            model.Schema,
            model.Name,
            ShowSchemaService.GetShowSchema(
                model.ShowSchema,
                model.ShowSchemaOverride));
        Title = model.Title;
        Path = model.Path;
        Source = SourceService.GetSource(model.Source);
        Status = StatusService.GetStatus(model.Status);
        Description = model.Description;
        IconId = model.IconId;
        Counter = counter;

        return this;
    }

    public ObjectSearchResultDTO BuildAsParentObject(SearchModel model)
    {
        // A row without a ParentId has no parent, so null is returned and the result's
        // ParentObject stays null.
        if (!model.ParentId.HasValue)
            return null;

        // Only id, type, display name, source and status are filled; Subtype, Title, Path,
        // Description, IconId and Counter keep their defaults for a parent. The display name uses
        // the parent's own type, schema, name and title with the row's schema-display settings.
        Id = model.ParentId.Value;
        Type = ClassService.GetClass(model.ParentType);
        DisplayName = DisplayNameHelper.GetFeedbackLinkObjectDisplayName(
            model.ParentType, 
            model.ParentSchema, 
            model.ParentName,
            model.ParentTitle,
            model.ShowSchema,
            model.ShowSchemaOverride,
            true);

        Source = SourceService.GetSource(model.ParentSource);
        Status = StatusService.GetStatus(model.ParentStatus);

        return this;
    }
}
