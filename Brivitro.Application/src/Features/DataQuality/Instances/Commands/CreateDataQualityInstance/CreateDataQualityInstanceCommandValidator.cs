/*
 * FluentValidation rules for creating a data quality instance. The rule id must be well formed and
 * exist before its required parameters are checked. The target object must exist and sit in the
 * given database and table. The database type must not resolve to Manual, and failed-row settings
 * are checked only when failed rows are saved. Async checks read through the unit of work.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Common.Tools;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.Shared.DatabasesSupport;
using FluentValidation;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityInstance;

public class CreateDataQualityInstanceCommandValidator : AbstractValidator<CreateDataQualityInstanceCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public CreateDataQualityInstanceCommandValidator(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
        AddRuleValidation();
        AddObjectValidation();
        AddDatabaseValidation();
        AddFailedRowsValidation();
    }

    private void AddRuleValidation()
    {
        RuleFor(command => command.RuleId)
            .MustBeValidId()
            .DependentRules(() =>
            {
                RuleFor(command => command.RuleId)
                    .MustAsync(ExistsInRepository)
                    .WithErrorCode(DataQualityRuleErrors.notFound.Code)
                    .WithMessage(DataQualityRuleErrors.notFound.Description)
                    .DependentRules(ValidateRuleParameters);
            });
    }

    private void AddObjectValidation()
    {
        RuleFor(command => command.ObjectId).MustBeValidId();
        RuleFor(command => command.ObjectType).MustBeValidObjectType();

        // This runs on the whole command, because it needs the object, database and table ids
        // together.
        RuleFor(command => command)
            .MustAsync(ValidateObjectRelations)
            .WithErrorCode(ApplicationError.notFound.Code)
            .WithMessage(ApplicationError.notFound.Description);
    }

    private void AddDatabaseValidation()
    {
        RuleFor(command => command.DatabaseType)
            .Must(IsNotManualDatabase)
            .WithErrorCode(DataQualityRuleErrors.notFound.Code)
            .WithMessage(DataQualityRuleErrors.notFound.Description);
    }

    private void AddFailedRowsValidation()
    {
        // With SaveFailedRows false, the limit and column list are not checked.
        When(command => command.SaveFailedRows, () =>
        {
            RuleFor(command => command.FailedRowsLimit)
                .GreaterThan(0)
                .WithErrorCode(DataQualityRuleErrors.invalidLimit.Code)
                .WithMessage(DataQualityRuleErrors.invalidLimit.Description);

            RuleFor(command => command.FailedRowsColumnsIds)
                .Must(fields => fields?.ColumnFields?.Any() == true)
                .WithErrorCode(DataQualityRuleErrors.invalidColumnsId.Code)
                .WithMessage(DataQualityRuleErrors.invalidColumnsId.Description);
        });
    }

    private async Task<bool> ExistsInRepository(int ruleId, CancellationToken token)
    {
        return await unitOfWork.DataQualityRulesRepository.ExistsAsync(ruleId, token);
    }

    private static bool IsNotManualDatabase(string databaseType)
    {
        return DatabaseSupportFactoryShared.GetDatabaseType(databaseType)
               != SharedDatabaseTypeEnum.DatabaseType.Manual;
    }

    private async Task<bool> ValidateObjectRelations(CreateDataQualityInstanceCommand command, CancellationToken token)
    {
        // Missing database id, database type or table id fails at once, without a repository
        // lookup.
        if (!IsValidIds(command))
        {
            return false;
        }

        // The lookup ignores permissions, so this checks only that the object exists; if the
        // repository returns null or an empty list, the check fails.
        var asset = (await unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<BaseAssetModel>(
            new[] { new ObjectIdWithType(command.ObjectId, command.ObjectType) }, token))
            ?.FirstOrDefault();

        return asset is not null
               && ValidateAssetRelations(command, asset);
    }

    private void ValidateRuleParameters()
    {
        RuleFor(command => command)
            .MustAsync(ValidateParameters)
            .WithErrorCode(DataQualityRuleErrors.invalidParameters.Code)
            .WithMessage(DataQualityRuleErrors.invalidParameters.Description);
    }

    private async Task<bool> ValidateParameters(CreateDataQualityInstanceCommand command, CancellationToken token)
    {
        var rule = await unitOfWork.DataQualityRulesRepository.GetRuleAsync(command.RuleId, token);

        // A rule without parameters accepts any command parameters, including none.
        if (!rule.Parameters.Any())
        {
            return true;
        }

        if (command.Parameters is null || !command.Parameters.Any())
        {
            return false;
        }

        // Every rule parameter needs a command parameter with the same name and a value the rule
        // accepts. Extra command parameters are ignored. For example, rule parameters {min, max}
        // with command {min=1} fail, because max has no match.
        return rule.Parameters.All(param =>
            command.Parameters.Any(
                p => p.Name == param.Name && DataQualityRuleValidator.ValidateValue(param, p.Value)));
    }

    private static bool IsValidIds(CreateDataQualityInstanceCommand command)
    {
        // Here default means 0 for int ids; a null type counts as missing.
        return command.DatabaseId != default
               && command.DatabaseType is not null
               && command.TableId != default;
    }

    private static bool ValidateAssetRelations(CreateDataQualityInstanceCommand command, BaseAssetModel asset)
    {
        if (asset.DataSourceId != command.DatabaseId)
        {
            return false;
        }

        // A column's table is its parent, so TableId must equal the asset's ParentId. For any
        // other object type, the asset must be the table itself. For example, column 42 with
        // parent 7 passes only with TableId 7.
        return command.ObjectType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)
            ? command.TableId == asset.ParentId
            : command.TableId == asset.Id;
    }
}
