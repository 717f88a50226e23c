/*
 * Decides which filter panels a search shows for a given search group and splits the supplied
 * custom fields among them. The public constructor runs three steps, each setting its own
 * properties: group-based visibility flags, custom-field partitioning, and the list of fields the
 * text query can search in. A null group counts as every group, so all flags are true and every
 * built-in search-in entry is offered. ValidatePermissions runs afterwards to remove the script
 * entry and host filters the user lacks permission for.
 */
using Brivitro.Persistence.Features.Search;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class FiltersDTO
{
    public IEnumerable<CustomFieldFilterDTO> CustomFields { get; private set; }
    public IEnumerable<CustomFieldFilterDTO> UserCustomFields { get; private set; }
    public IEnumerable<SearchInFilterDTO> SearchInFilters { get; private set; }
    public bool HasAssetTypeFilters { get; private set; }
    public bool HasObjectSubtypeFilters { get; private set; }
    public bool HasDataSourceFilters { get; private set; }
    public bool HasDataSourceTypeFilters { get; private set; }
    public bool HasPlatformFilters { get; private set; }
    public bool HasHostFilters { get; private set; }

    [JsonConstructor]
    private FiltersDTO(IEnumerable<CustomFieldFilterDTO> customFields, IEnumerable<CustomFieldFilterDTO> userCustomFields,
        IEnumerable<SearchInFilterDTO> searchInFilters, bool hasAssetTypeFilters, bool hasObjectSubtypeFilters,
        bool hasDataSourceFilters, bool hasDataSourceTypeFilters, bool hasPlatformFilters, bool hasHostFilters)
    {
        CustomFields = customFields;
        UserCustomFields = userCustomFields;
        SearchInFilters = searchInFilters;
        HasAssetTypeFilters = hasAssetTypeFilters;
        HasObjectSubtypeFilters = hasObjectSubtypeFilters;
        HasDataSourceFilters = hasDataSourceFilters;
        HasDataSourceTypeFilters = hasDataSourceTypeFilters;
        HasPlatformFilters = hasPlatformFilters;
        HasHostFilters = hasHostFilters;
    }

    public FiltersDTO(SearchGroupEnum.SearchGroup? group, IEnumerable<CustomFieldFilterDTO> customFields)
    {
        // A null list is treated as empty so the LINQ queries below never enumerate null.
        customFields ??= System.Array.Empty<CustomFieldFilterDTO>();
        
        SetVisibleFilters(group);
        SetCustomFieldFilters(customFields);
        SetSearchInFilters(group, customFields);
    }

    public async Task ValidatePermissions(IPermissionAnyObjectService permission)
    {
        // Only the entry with value "definition" (the Script entry) is dropped when the user has
        // no script-view permission; all other entries stay.
        if(SearchInFilters.Any(x => x.Value == "definition"))
            if (!await permission.HasAnyPermissionToScriptsView())
                SearchInFilters = SearchInFilters.Where(x => x.Value != "definition");
        
        // Host filters can only be switched off here, never on, so this narrows what
        // SetVisibleFilters allowed.
        if(HasHostFilters)
            if(!await permission.HasAnyPermissionToSourceConnectionView())
                HasHostFilters = false;
    }

    private void SetVisibleFilters(SearchGroupEnum.SearchGroup? group)
    {
        HasAssetTypeFilters = !group.HasValue || SearchGroupEnum.HasAssetTypeFilters(group.Value);
        HasObjectSubtypeFilters = !group.HasValue || SearchGroupEnum.HasObjectSubtypeFilters(group.Value);
        HasDataSourceFilters = !group.HasValue || SearchGroupEnum.HasDataSourceFilters(group.Value);
        HasDataSourceTypeFilters = !group.HasValue || SearchGroupEnum.HasDataSourceTypeFilters(group.Value);
        HasPlatformFilters = !group.HasValue || SearchGroupEnum.HasPlatformFilters(group.Value);
        // Host filters have no group rule of their own; they follow the platform flag and are
        // later narrowed by ValidatePermissions.
        HasHostFilters = HasPlatformFilters;
    }

    private void SetCustomFieldFilters(IEnumerable<CustomFieldFilterDTO> customFields)
    {
        // Fields are partitioned by type: User fields go to UserCustomFields, Text and Format
        // fields go only to the search-in list, and every other type becomes a value filter. Both
        // queries are deferred, so they re-run over customFields on each enumeration.
        UserCustomFields = customFields.Where(x => x.Type == CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.CustomFieldType.User));
        CustomFields = customFields.Where(x => x.Type != CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.CustomFieldType.Text)
                                            && x.Type != CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.CustomFieldType.Format)
                                            && x.Type != CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.CustomFieldType.User));
    }

    private void SetSearchInFilters(SearchGroupEnum.SearchGroup? group, IEnumerable<CustomFieldFilterDTO> customFields)
    {
        // Name/title is always searchable, while description and script are added per group. For a
        // null group the list is Name/title, Description, Script, followed by each Text or Format
        // custom field keyed by its FieldName.
        var searchInList = new List<SearchInFilterDTO>
        {
            new("Name/title", "name")
        };

        if (!group.HasValue || SearchGroupEnum.HasSearchInDescription(group.Value))
            searchInList.Add(new SearchInFilterDTO("Description", "description"));

        if(!group.HasValue || SearchGroupEnum.HasDefinition(group.Value))
            searchInList.Add(new SearchInFilterDTO("Script", "definition"));

        var searchInCustomFields = customFields
            .Where(x => x.Type == CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.CustomFieldType.Text) || x.Type == CustomFieldTypeEnum.TypeToString(CustomFieldTypeEnum.CustomFieldType.Format))
            .Select(x => new SearchInFilterDTO(x.Title, x.FieldName));

        SearchInFilters = searchInList.Concat(searchInCustomFields);
    }
}
