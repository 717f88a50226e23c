/*
 * Maps an object type string and a subtype to a workflow category type. Calculate parses the
 * object type, derives a database class from it through GetDatabaseClass, then asks
 * WorkflowCategoryTypeEnum for the category using both values. A failure in either lookup throws
 * ObjectNotFoundException. Domain and area subtypes split into business or data classes, while
 * database, reporting and glossary ignore the subtype.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Services;

public static class WorkflowCategoryTypeCalculator
{
    public static WorkflowCategoryTypeEnum.WorkflowCategoryType Calculate(string objectType, string objectSubtype)
    {
        var objType = SharedObjectTypeEnum.StringToType(objectType);

        // The parsed value is nullable; this check is what makes the casts to ObjectType below
        // valid.
        if (objType is null)
            throw new ObjectNotFoundException(
                $"Can not find {nameof(SharedObjectTypeEnum.ObjectType)} for " +
                $"given argument: '{objectType}'.");
        
        // A null subtype falls back to the object type string; for a domain or an area that is no
        // domain type, so such a call ends in the ObjectNotFoundException below.
        var databaseClass = GetDatabaseClass((SharedObjectTypeEnum.ObjectType)objType, objectSubtype ?? objectType);

        var type = WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass((SharedObjectTypeEnum.ObjectType)objType, databaseClass);

        // A zero result counts as no matching category; a null databaseClass shows as an empty
        // value in the message.
        if (type == 0)
            throw new ObjectNotFoundException(
                $"Can not find {nameof(WorkflowCategoryTypeEnum.WorkflowCategoryType)} for " +
                $"given arguments: objectType: '{objectType}', databaseClass: '{databaseClass}'");

        return type;
    }

    /// <summary>
    /// Returns null for any object type outside the five handled cases, or for an unparsable domain
    /// or area subtype.
    /// </summary>
    private static SharedDatabaseClassEnum.DatabaseClass? GetDatabaseClass(
        SharedObjectTypeEnum.ObjectType objectType, string objectSubtype)
    {
        switch (objectType)
        {
            case SharedObjectTypeEnum.ObjectType.Domain:
                // A business subtype maps to the business class; any other parsed subtype maps to
                // the data class, and an unparsable one yields null.
                return DomainType.StringToTypeWithDefault(objectSubtype) switch
                {
                    DomainType.DomainTypeEnum.Business => SharedDatabaseClassEnum.DatabaseClass.BusinessDomain,
                    null => null,
                    _ => SharedDatabaseClassEnum.DatabaseClass.DataDomain
                };
            // Same split as for domains, but into the area classes.
            case SharedObjectTypeEnum.ObjectType.Area:
                return DomainType.StringToTypeWithDefault(objectSubtype) switch
                {
                    DomainType.DomainTypeEnum.Business =>
                        SharedDatabaseClassEnum.DatabaseClass.BusinessArea,
                    null => null,
                    _ => SharedDatabaseClassEnum.DatabaseClass.DataArea
                };
            // These object types have a fixed class, and the subtype is not read.
            case SharedObjectTypeEnum.ObjectType.Database:
                return SharedDatabaseClassEnum.DatabaseClass.Database;
            case SharedObjectTypeEnum.ObjectType.Reporting:
                return SharedDatabaseClassEnum.DatabaseClass.Reporting;
            case SharedObjectTypeEnum.ObjectType.Glossary:
                return SharedDatabaseClassEnum.DatabaseClass.Glossary;
            // Null is passed on to the category lookup, and Calculate throws if that lookup
            // returns zero.
            default:
                return null;
        }
    }
}
