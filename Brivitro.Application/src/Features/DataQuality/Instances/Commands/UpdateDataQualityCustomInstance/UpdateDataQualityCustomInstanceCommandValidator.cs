/*
 * Validates an update to a custom SQL data quality instance together with its rule definition.
 * Both parts must be present before any other rule runs. The instance id must then belong to an
 * existing CUSTOM_SQL instance, the target object must exist in the given database and table, the
 * database type must not be manual, and the failed-rows and rule-definition checks apply. The rule
 * uniqueness check runs only when the stored instance exists and the rule name or library changes.
 * Instance lookups use the repository's Sieve-filtered listing through the unit of work kept in a
 * field.
 */
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using SieveModel = Sieve.Models.SieveModel;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityCustomInstance
{
    public class UpdateDataQualityCustomInstanceCommandValidator :
        AbstractValidator<UpdateDataQualityCustomInstanceCommand>
    {
        private readonly IUnitOfWork unitOfWork;

        public UpdateDataQualityCustomInstanceCommandValidator(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;

            RuleFor(command => command.DataQualityCustomInstanceUpdate)
                .NotNull();

            RuleFor(command => command.DataQualityUpdateCustomRule)
                .NotNull();

            // This guard stops every rule below from dereferencing a null part, while the two
            // NotNull rules above report whichever part is missing.
            When(
                command => 
                    command.DataQualityCustomInstanceUpdate != null && command.DataQualityUpdateCustomRule != null, () =>
                    {
                        // The instance lookup runs only once the id itself is valid, and it fails
                        // for a missing instance as well as for an instance whose rule is not
                        // CUSTOM_SQL.
                        RuleFor(command => command.DataQualityCustomInstanceUpdate.Id)
                            .MustBeValidId()
                            .DependentRules(() => RuleFor(command => command.DataQualityCustomInstanceUpdate.Id)
                                .MustAsync(async (instanceId, cancellationToken) =>
                                    await ValidateCustomSqlInstance(instanceId, cancellationToken))
                                .WithErrorCode(DataQualityInstanceErrors.notFound.Code)
                                .WithMessage(DataQualityInstanceErrors.notFound.Description));
                        
                        AddObjectValidation();
                        AddDatabaseValidation();

                        // A null FailedRowsLimit reaches this check as 0 through
                        // GetValueOrDefault.
                        this.AddFailedRowsValidation(
                            command => command.DataQualityCustomInstanceUpdate.SaveFailedRows,
                            command => command.DataQualityCustomInstanceUpdate.FailedRowsLimit.GetValueOrDefault());

                        this.AddRuleDefinitionValidation(command => command.DataQualityUpdateCustomRule);

                        this.AddUniqueRuleValidation(
                                unitOfWork,
                                command => command.DataQualityUpdateCustomRule)
                            .WhenAsync(async (command, cancellationToken) =>
                            {
                                var repository = this.unitOfWork.DataQualityInstancesRepository;

                                // The filter selects the instance with this id, and FirstOrDefault
                                // yields null when none matches.
                                var sieveModel = new SieveModel
                                {
                                    Filters = $"instanceId=={command.DataQualityCustomInstanceUpdate.Id}"
                                };

                                var instance =
                                    (await repository.GetAllInstancesAsync(sieveModel, cancellationToken))
                                    .FirstOrDefault();

                                if (
                                    instance == null
                                    || (instance.RuleName == command.DataQualityUpdateCustomRule.Name && instance.RuleLibrary == command.DataQualityUpdateCustomRule.Library))
                                {
                                    return false;
                                }

                                return true;
                            }, ApplyConditionTo.AllValidators);
                    });
        }

        private void AddObjectValidation()
        {
            RuleFor(command => command.DataQualityCustomInstanceUpdate.ObjectId)
                .MustBeValidId();

            RuleFor(command => command.DataQualityCustomInstanceUpdate.ObjectType)
                .MustBeValidObjectType();

            // The whole command is validated here because the relation check reads the object,
            // database and table fields together, and a failure reports the generic not-found
            // error.
            RuleFor(command => command)
                .MustAsync(ValidateObjectRelations)
                .WithErrorCode(ApplicationError.notFound.Code)
                .WithMessage(ApplicationError.notFound.Description);
        }

        private void AddDatabaseValidation()
        {
            // A manual database type is reported with the rule not-found code and message, not
            // with a distinct error.
            RuleFor(command => command.DataQualityCustomInstanceUpdate.DatabaseType)
                .Must(IsNotManualDatabase)
                .WithErrorCode(DataQualityRuleErrors.notFound.Code)
                .WithMessage(DataQualityRuleErrors.notFound.Description);
        }

        private static bool IsNotManualDatabase(string databaseType)
        {
            // The type string is first mapped by the shared database-support factory, and only the
            // Manual result is rejected.
            return DatabaseSupportFactoryShared.GetDatabaseType(databaseType) != SharedDatabaseTypeEnum.DatabaseType.Manual;
        }

        #region Validation of relations between object Id and given data source

        private async Task<bool> ValidateObjectRelations(UpdateDataQualityCustomInstanceCommand command,
            CancellationToken token)
        {
            // A missing database id, database type or table id fails the relation check without a
            // repository call.
            if (!IsValidIds(command))
            {
                return false;
            }

            var instance = command.DataQualityCustomInstanceUpdate;

            // The object is fetched without permission filtering, and the ?. makes a null result
            // count as a missing asset.
            var asset = (await unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<BaseAssetModel>(
                new List<ILink>
                {
                    new ObjectIdWithType(instance.ObjectId, instance.ObjectType)
                },
                token))?.FirstOrDefault();

            return asset != null && ValidateAssetRelations(command, asset);
        }

        private static bool IsValidIds(UpdateDataQualityCustomInstanceCommand command)
        {
            var instance = command.DataQualityCustomInstanceUpdate;

            // default is 0 for the ids and null for the type string, so an empty type string still
            // passes here.
            return instance.DatabaseId != default &&
                   instance.DatabaseType != default &&
                   instance.TableId != default;
        }

        private static bool ValidateAssetRelations(UpdateDataQualityCustomInstanceCommand command,
            BaseAssetModel asset)
        {
            var newInstance = command.DataQualityCustomInstanceUpdate;

            // The object must belong to the data source given as the instance's database.
            if (asset.DataSourceId != newInstance.DatabaseId)
            {
                return false;
            }

            // Any type other than column is treated as a table-level object. For a table the
            // TableId must equal the asset's own id; for a column it must equal the column's
            // parent id. For example, column 57 with ParentId 12 requires TableId 12.
            var isTableWithoutParentId = newInstance.ObjectType != SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column);

            return isTableWithoutParentId 
                ? newInstance.TableId == asset.Id 
                : newInstance.TableId == asset.ParentId;
        }

        #endregion

        #region Non-base instances set up check

        /// <summary>
        /// This accepts the instance only when the lookup finds it and its rule type is CUSTOM_SQL,
        /// so a missing instance and a non-custom instance both produce the not-found error.
        /// </summary>
        private async Task<bool> ValidateCustomSqlInstance(int instanceId, CancellationToken cancellationToken)
        {
            var repository = unitOfWork.DataQualityInstancesRepository;

            var sieveModel = new SieveModel
            {
                Filters = $"instanceId=={instanceId}"
            };

            var instance =
                (await repository.GetAllInstancesAsync(sieveModel, cancellationToken))
                .FirstOrDefault();

            return instance != null && instance.RuleType == "CUSTOM_SQL";
        }

        #endregion
    }
}
