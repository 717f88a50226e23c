/*
 * Each dependency row becomes a display item: rows from the current database get a plain display
 * name, rows from other databases get a name that also carries their database, and only relation
 * rows get relation details. Both display-name helpers resolve schema visibility the same way and
 * differ only in the database part. The mapped items are then ordered by the sorting helper's
 * value and, within equal values, by display name. The whole result is a deferred LINQ query, so
 * mapping and sorting run only when it is enumerated, and they run again on each enumeration.
 */
using System.Collections.Generic;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Dependencies.DTO;
using Brivitro.Repository.Services.Features.Dependencies.Tools;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Dependencies;

/// <summary>
/// Turns dependency query rows into display items, naming each and sorting them.
/// </summary>
public class DependencyObjectDTOCollectionMapper
{
    /// <summary>
    /// Created once per mapper and used for every item's sort key.
    /// </summary>
    private readonly DependencySortingHelper sortingHelper;

    public DependencyObjectDTOCollectionMapper()
    {
        this.sortingHelper = new DependencySortingHelper();
    }
    
    /// <summary>
    /// Passing a null sequence makes Select throw ArgumentNullException. An empty sequence yields
    /// an empty result.
    /// </summary>
    public IEnumerable<DependencyObjectDTO> Map(
        IEnumerable<DependencyQueryModel> dependencies, 
        int currentDatabaseId, 
        bool rootDatabaseShowSchema)
    {
        // For example, with currentDatabaseId 5, a row with DatabaseId 5 gets the plain name,
        // while a row with DatabaseId 7 gets the name with its database.
        return dependencies
            .Select(dependency => 
            {
                // Objects outside the current database get the database in their display name so
                // items from different databases with the same name stay distinct.
                string displayName = currentDatabaseId == dependency.DatabaseId
                    ? GetDependencyDisplayName(dependency, rootDatabaseShowSchema)
                    : GetDependencyDisplayNameWithDatabase(dependency, rootDatabaseShowSchema);
            
                return new DependencyObjectDTO
                {
                    Id = dependency.ObjectId,
                    DatabaseId = dependency.DatabaseId,
                    Database = dependency.Database,
                    Schema = dependency.Schema,
                    Name = dependency.Name,
                    Server = dependency.Server,
                    ObjectSource = dependency.ObjectSource,
                    ObjectStatus = dependency.ObjectStatus,
                    Class = dependency.Type,
                    Type = dependency.ObjectSubtype,
                    DependencySource = dependency.Source,
                    DisplayName = displayName,
                    HasChildren = dependency.HasChildren,
                    DependencyTypeDetails = GetDependencyDetails(dependency)
                };
            })
            .OrderBy(x => sortingHelper.GetSortValue(x))
            .ThenBy(x => x.DisplayName);
    }

    /// <summary>
    /// Details are returned only for rows whose type equals the string for RELATION; all other rows
    /// get null.
    /// </summary>
    public DependencyTypeDetailsDTO GetDependencyDetails(DependencyQueryModel model)
    {
        // This is an ordinal, case-sensitive string comparison, so only an exact match counts as a
        // relation.
        if (!model.Type.Equals(Shared.Enums.SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Relation)))
        {
            return null;
        }

        // ObjectClass takes the row's ObjectType, while the item's Class in Map comes from Type.
        return new DependencyTypeDetailsDTO
        {
            PkCardinality = model.PkCardinality, FkCardinality = model.FkCardinality, ObjectClass = model.ObjectType
        };
    }

    private static string GetDependencyDisplayName(DependencyQueryModel dependency, bool rootDatabaseShowSchema)
    {
        // Schema visibility combines the object's own setting, its override and the root database
        // setting.
        bool showSchema = ShowSchemaService.GetContextShowSchema(dependency.ShowSchema, dependency.ShowSchemaOverride,
            rootDatabaseShowSchema);
        return DisplayNameHelper.GetDisplayName(
            schema: dependency.Schema, 
            name: dependency.Name, 
            title: dependency.ObjectTitle, 
            showSchema: showSchema);
    }

    private static string GetDependencyDisplayNameWithDatabase(DependencyQueryModel dependency, bool rootDatabaseShowSchema)
    {
        bool showSchema = ShowSchemaService.GetContextShowSchema(dependency.ShowSchema, dependency.ShowSchemaOverride,
            rootDatabaseShowSchema);
        // The database title is preferred. The raw database name is used only when the title is
        // null, so an empty title is kept as it is.
        return DisplayNameHelper.GetDisplayNameWithDatabase(
            schema: dependency.Schema, 
            name: dependency.Name, 
            title: dependency.ObjectTitle, 
            database: dependency.DatabaseTitle ?? dependency.Database, 
            showSchema: showSchema);
    }
}
