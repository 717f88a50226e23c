/*
 * Static lookups over the object-type registry held in ObjectTypesStrategy.ObjectTypes. Each query
 * takes the registry's values and filters them by object-type category, by the support interface
 * an entry or its SharedObjectTypeSupport implements, by menu tree, or by database class.
 * Tree-related queries are ordered by TreeOridnalPosition. The class keeps no state of its own, so
 * its methods can be called in any order.
 */
using Brivitro.Application.Extensions;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport;

public static class ObjectTypeHandler
{
    /// <summary>
    /// This is a property, so each access rebuilds a new list from the registry's values. Callers
    /// can change a returned list without affecting the registry.
    /// </summary>
    private static IList<IObjectTypeSupportShared> BaseObjectTypes => ObjectTypesStrategy.ObjectTypes.Select(x => x.Value).ToList();

    public static IList<IObjectTypeSupportShared> GetAll()
    {
        return BaseObjectTypes;
    }

    public static IObjectTypeSupportShared GetByStringObjectType(string objectType, bool throwExceptionIfNotFound = true)
    {
        SharedObjectTypeEnum.ObjectType? objectTypeEnum = SharedObjectTypeEnum.StringToType(objectType);

        // If the string is not recognised, StringToType gives no type and nothing normally
        // matches.
        var result = BaseObjectTypes.FirstOrDefault(x => x.ObjectType == objectTypeEnum);

        // With throwExceptionIfNotFound set to false, a missing type comes back as null instead of
        // raising an exception.
        if (throwExceptionIfNotFound && result is null)
        {
            throw new NotSupportedException($"Unsupported object type.");
        }

        return result;
    }

    public static IList<IFeedbackSupport> GetAllFeedbackSupportedObjectTypes()
    {
        return SharedObjectTypeHandler.GetAllFeedbackSupportedObjectTypes().Select(x => x as IFeedbackSupport).Where(x => x is not null).ToList();
    }

    public static IList<IDynamicTreeNodeSupport> GetAllDataSourceObjectTypes()
    {
        List<IDynamicTreeNodeSupport> result = new List<IDynamicTreeNodeSupport>();

        // Only entries whose SharedObjectTypeSupport is an IDynamicTreeNodeSupport are kept, and
        // they are sorted by TreeOridnalPosition so the tree shows them in a fixed order.
        result = BaseObjectTypes.Where(x => x.SharedObjectTypeSupport is IDynamicTreeNodeSupport).Select(x => x.SharedObjectTypeSupport).Cast<IDynamicTreeNodeSupport>().Where(x => x is not null).OrderBy(x => x.TreeOridnalPosition).ToList();

        return result;
    }
    public static IList<TableLikeObjectTypeSupportShared> GetAllTableLikeObjectsSupport()
    {
        // This assumes every table-like entry is a TableLikeObjectTypeSupportShared, because Cast
        // throws InvalidCastException for any entry that is not.
        return BaseObjectTypes.Where(x => SharedObjectTypeEnum.IsTableLikeObject(x.ObjectType)).Cast<TableLikeObjectTypeSupportShared>().ToList();
    }

    public static IList<ProcedureLikeObjectTypeSupportShared> GetAllProcedureLikeObjectsSupport()
    {
        return BaseObjectTypes.Where(x => SharedObjectTypeEnum.IsProcedureLikeObject(x.ObjectType)).Cast<ProcedureLikeObjectTypeSupportShared>().ToList();
    }

    public static IList<T> GetAll<T>() where T : class
    {
        // The as T check drops support objects that are not of type T. For example,
        // GetAll<IDynamicTreeNodeSupport>() returns the same items as GetAllDataSourceObjectTypes
        // but without the sorting.
        return BaseObjectTypes.Select(x => x.SharedObjectTypeSupport as T).Where(x => x is not null).ToList();
    }
    public static IList<IDynamicTreeNodeSupport> GetDynamicTreeSupportObjectTypesByDatabaseClass(MenuTreeType menuTreeType)
    {
        return BaseObjectTypes.Select(x => x.SharedObjectTypeSupport as IDynamicTreeNodeSupport)
            .Where(x => x is not null && (x.MenuList?.Contains(menuTreeType) ?? false)).OrderBy(x => x.TreeOridnalPosition).ToList();
    }

    public static IList<IObjectTypeSupportShared> GetTypesByDatabaseClass(params SharedDatabaseClassEnum.DatabaseClass[] databaseClasses)
    {
        // A type must list every class passed in. For example, passing (Database, Reporting) keeps
        // only types that list both. Passing no classes makes All true, so every type is returned.
        return BaseObjectTypes.Where(x => databaseClasses.All(y => x.DatabaseClasses?.Contains(y) ?? false)).ToList();
    }

    public static IList<IFeedbackSupport> GetFeedbackTypesByDatabaseClass(params SharedDatabaseClassEnum.DatabaseClass[] databaseClasses)
    {
        // Null input gives null, not an empty list.
        if (databaseClasses is null)
        {
            return null;
        }

        // A type needs only one matching class here, and entries that are not IFeedbackSupport
        // are left out.
        return BaseObjectTypes.Where(x => databaseClasses.Any(y => x.DatabaseClasses?.Contains(y) ?? false))
            .Select(x => x as IFeedbackSupport).Where(x => x is not null).ToList();
    }

    public static IList<IFollowingSupportShared> GetAllFollowingTypes()
    {
        return Shared.ObjectTypesSupport.SharedObjectTypeHandler.GetAllFollowingTypes();
    }
}
