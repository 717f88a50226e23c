/*
 * Validates a create custom instance command with FluentValidation. Both the instance payload and
 * the rule payload must be present, and the nested rules are registered only under that condition.
 * The nested rules check the object id and type and reject manual databases. They also check the
 * failed rows settings and the rule definition, and confirm through shared extensions that the
 * rule is unique. Finally, the repository is queried to confirm that the object exists and belongs
 * to the stated database and table.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Application.Features.DataQuality._Common.Validations;
using Brivitro.CommonModels;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;
using Brivitro.Shared.DatabasesSupport;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityCustomInstance;

public class CreateDataQualityCustomInstanceCommandValidator : AbstractValidator<CreateDataQualityCustomInstanceCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public CreateDataQualityCustomInstanceCommandValidator(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
        RuleFor(command => command.DataQualityCreateCustomInstance).NotNull();
        RuleFor(command => command.DataQualityCreateCustomRule).NotNull();
        // This guard keeps the nested property paths from dereferencing a null payload; the
        // NotNull rules above report a missing payload instead.
        When(command => command.DataQualityCreateCustomInstance != null && command.DataQualityCreateCustomRule != null,
            () =>
            {
                AddObjectValidation();
                AddDatabaseValidation();
                this.AddFailedRowsValidation(
                    x => x.DataQualityCreateCustomInstance.SaveFailedRows,
                    x => x.DataQualityCreateCustomInstance.FailedRowsLimit.GetValueOrDefault());
                this.AddRuleDefinitionValidation(x => x.DataQualityCreateCustomRule);
                this.AddUniqueRuleValidation(unitOfWork, x => x.DataQualityCreateCustomRule);
            });
    }

    private void AddObjectValidation()
    {
        RuleFor(command => command.DataQualityCreateCustomInstance.ObjectId)
            .MustBeValidId();
        RuleFor(command => command.DataQualityCreateCustomInstance.ObjectType)
            .MustBeValidObjectType();
        // The rule targets the whole command because the relation check compares several instance
        // fields at once. Any failure, including an object that cannot be found, is reported as
        // the application not-found error.
        RuleFor(command => command)
            .MustAsync(ValidateObjectRelations)
            .WithErrorCode(ApplicationError.notFound.Code)
            .WithMessage(ApplicationError.notFound.Description);
    }

    private void AddDatabaseValidation()
    {
        // A manual database is rejected, and the rejection uses the data quality rule not-found
        // code and message.
        RuleFor(command => command.DataQualityCreateCustomInstance.DatabaseType)
            .Must(IsNotManualDatabase)
            .WithErrorCode(DataQualityRuleErrors.notFound.Code)
            .WithMessage(DataQualityRuleErrors.notFound.Description);
    }

    private static bool IsNotManualDatabase(string databaseType)
    {
        // When GetDatabaseType returns null, GetValueOrDefault yields the enum default, so such a
        // string passes unless that default is Manual.
        return DatabaseSupportFactoryShared.GetDatabaseType(databaseType).GetValueOrDefault() != DatabaseType.Manual;
    }

    private async Task<bool> ValidateObjectRelations(CreateDataQualityCustomInstanceCommand command, CancellationToken token)
    {
        // A zero id or a null database type fails here, before any repository query runs.
        if (!IsValidIds(command))
        {
            return false;
        }

        var customInstance = command.DataQualityCreateCustomInstance;
        // The lookup ignores user permissions and keeps only the first match; a null or empty
        // result fails the rule.
        var assetByIdWithType = (await unitOfWork.ObjectsCompositeRepository
            .GetObjectsWithoutPermissions<Repository.EntityFrameworkModel.QueryMappings.Portal.BaseAssetModel>([new Repository.EntityFrameworkModel.QueryMappings.Portal.ObjectIdWithType(customInstance.ObjectId, customInstance.ObjectType)], token))?.FirstOrDefault();
        return assetByIdWithType != null
            && ValidateAssetRelations(command, assetByIdWithType);
    }

    private static bool IsValidIds(CreateDataQualityCustomInstanceCommand command)
    {
        return command.DataQualityCreateCustomInstance.DatabaseId != 0
            && command.DataQualityCreateCustomInstance.DatabaseType != null
            && command.DataQualityCreateCustomInstance.TableId != 0;
    }

    /// <summary>
    /// Example: a column whose DataSourceId is 5 and ParentId is 12 passes for DatabaseId 5 and
    /// TableId 12. A table whose Id is 12 passes for the same values, because its own id is
    /// compared.
    /// </summary>
    private static bool ValidateAssetRelations(
        CreateDataQualityCustomInstanceCommand command,
        Repository.EntityFrameworkModel.QueryMappings.Portal.BaseAssetModel asset)
    {
        var instance = command.DataQualityCreateCustomInstance;
        // The object must belong to the given database. For a column the given TableId must equal
        // the asset's parent; for any other type it must equal the asset's own id.
        return asset.DataSourceId == instance.DatabaseId
            && (instance.ObjectType == TypeToString(ObjectType.Column)
            ? instance.TableId == asset.ParentId
            : instance.TableId == asset.Id);
    }
}
