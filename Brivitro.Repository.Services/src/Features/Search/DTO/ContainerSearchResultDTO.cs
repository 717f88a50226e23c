/*
 * Derives, from a flat search row, the container an object sits in, or null when the row has none.
 * Build first rejects rows that cannot have a container, then picks one of two mappings by the
 * row's object type. Both mappings read the same DatabaseId and DatabaseName but resolve class and
 * subtype from different columns.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Search;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class ContainerSearchResultDTO
{
    /// <summary>
    /// These type strings are computed once per instance and compared against model.ObjectType in
    /// Build.
    /// </summary>
    private readonly string areaType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area);
    private readonly string domainType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);

    public int Id { get; private set; }
    public ValueNameDTO Type { get; private set; }
    public ValueNameDTO Subtype { get; private set; }
    public string DisplayName { get; private set; }

    public ContainerSearchResultDTO Build(SearchModel model)
    {
        // Term-group rows, domain objects and rows without a DatabaseId give no container, so the
        // caller receives null instead of this instance.
        if (model.Group == SearchGroupEnum.EnumToString(SearchGroupEnum.SearchGroup.Term) || model.ObjectType == domainType
            || !model.DatabaseId.HasValue)
            return null;

        if (model.ObjectType == areaType)
            SetDomainContainer(model);
        else
            SetDatabaseContainer(model);

        return this;
    }

    private void SetDomainContainer(SearchModel model)
    {
        Id = model.DatabaseId.Value;
        Type = ClassService.GetClass(model.DatabaseType);
        Subtype = TypeService.GetType(model.DatabaseType, model.Subtype, null);
        DisplayName = model.DatabaseName;
    }

    private void SetDatabaseContainer(SearchModel model)
    {
        Id = model.DatabaseId.Value;
        Type = ClassService.GetClass(model.DatabaseClass);
        Subtype = TypeService.GetType(model.DatabaseClass, model.DatabaseType, null);
        DisplayName = model.DatabaseName;
    }
}
