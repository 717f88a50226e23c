using Brivitro.Application.Common.Exceptions;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Services;

public static class WorkflowCategoryTypeCalculator
{
    public static WorkflowCategoryTypeEnum.WorkflowCategoryType Calculate(string objectType, string objectSubtype)
    {
        var objType = SharedObjectTypeEnum.StringToType(objectType);

        if (objType is null)
            throw new ObjectNotFoundException(
                $"Can not find {nameof(SharedObjectTypeEnum.ObjectType)} for " +
                $"given argument: '{objectType}'.");
        
        // A null subtype falls back to the object type string, so Function and StoredProcedure
        // still get a subtype to parse.
        var databaseClass = GetDatabaseClass((SharedObjectTypeEnum.ObjectType)objType, objectSubtype ?? objectType);

        var type = WorkflowCategoryTypeEnum.GetTypeByObjectTypeOrClass((SharedObjectTypeEnum.ObjectType)objType, databaseClass);

        // Zero is treated as "no matching category", including when GetDatabaseClass returned
        // null.
        if (type == 0)
            throw new ObjectNotFoundException(
                $"Can not find {nameof(WorkflowCategoryTypeEnum.WorkflowCategoryType)} for " +
                $"given arguments: objectType: '{objectType}', databaseClass: '{databaseClass}'");

        return type;
    }

    private static SharedDatabaseClassEnum.DatabaseClass? GetDatabaseClass(
        SharedObjectTypeEnum.ObjectType objectType, string objectSubtype)
    {
        switch (objectType)
        {
            case SharedObjectTypeEnum.ObjectType.Function:
                // Only a QualityIssue subtype maps to the issue class; any other parsed subtype
                // maps to the score class, and an unparsable one yields null.
                return DomainType.StringToTypeWithDefault(objectSubtype) switch
                {
                    DomainType.DomainTypeEnum.QualityIssue => SharedDatabaseClassEnum.DatabaseClass.FunctionIssue,
                    null => null,
                    _ => SharedDatabaseClassEnum.DatabaseClass.FunctionScore
                };
            case SharedObjectTypeEnum.ObjectType.StoredProcedure:
                return DomainType.StringToTypeWithDefault(objectSubtype) switch
                {
                    DomainType.DomainTypeEnum.QualityIssue =>
                        SharedDatabaseClassEnum.DatabaseClass.ProcedureIssue,
                    null => null,
                    _ => SharedDatabaseClassEnum.DatabaseClass.ProcedureScore
                };
            case SharedObjectTypeEnum.ObjectType.Table:
                return SharedDatabaseClassEnum.DatabaseClass.Table;
            case SharedObjectTypeEnum.ObjectType.View:
                return SharedDatabaseClassEnum.DatabaseClass.View;
            case SharedObjectTypeEnum.ObjectType.DatabaseRule:
                return SharedDatabaseClassEnum.DatabaseClass.DatabaseRule;
            // Object types without a mapped database class return null and are resolved by object
            // type alone.
            default:
                return null;
        }
    }
}
