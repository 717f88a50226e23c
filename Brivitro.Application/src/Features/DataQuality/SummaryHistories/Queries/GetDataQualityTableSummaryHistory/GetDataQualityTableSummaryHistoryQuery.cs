/*
 * Serves the data quality summary history of one table named by a route id. The authorizer demands
 * the DataQualityLite license and the DocumentationView role on that table. The validator checks
 * that the id is valid, that it names an existing data set, and that the data set's database type
 * supports data quality. The handler then loads the table's raw summary rows and lets AutoMapper
 * fold them into one history object.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.Common.Models;
using Brivitro.Application.Features.DataSets.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using AutoMapper;
using Brivitro.Application.Common.DataModelMappings;
using Brivitro.Application.Common.MediatorAuthorizer.Extensions;
using Brivitro.Application.Common.Validations;
using Brivitro.Application.Features.DataQuality._Errors;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Application.Features.DataQuality.SummaryHistories.Queries.GetDataQualityTableSummaryHistory;

public sealed class GetDataQualityTableSummaryHistoryQuery : IQueryRequest<DataQualitySummaryHistory>
{
    [FromRoute]
    public int TableId { get; init; }
}

public class GetDataQualityTableSummaryHistoryQueryAuthorizer
    : PermissionAuthorizer<GetDataQualityTableSummaryHistoryQuery>
{
    public GetDataQualityTableSummaryHistoryQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataQualityLite);

        // The role check targets the requested table by pairing the route id with the Table object
        // type. Task.FromResult wraps the value because the resolver must return a Task but needs
        // no lookup.
        RequireFor((GetDataQualityTableSummaryHistoryQuery request) =>
            {
                var type = SharedObjectTypeEnum.ObjectType.Table;
                var objectId = new ObjectIdWithType(request.TableId, type);
                return Task.FromResult(objectId);
            })
            .Role(RoleActionType.RoleAction.DocumentationView);
    }
}

internal sealed class GetDataQualityTableSummaryHistoryQueryHandler :
    IQueryRequestHandler<GetDataQualityTableSummaryHistoryQuery, DataQualitySummaryHistory>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;

    public GetDataQualityTableSummaryHistoryQueryHandler(
        IUnitOfWork unitOfWork,
        IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
    }

    public async Task<Result<DataQualitySummaryHistory>> Handle(
        GetDataQualityTableSummaryHistoryQuery request,
        CancellationToken cancellationToken)
    {
        // Loads every stored summary for the table. An empty list is still handed to the mapper,
        // so the handler returns Success whenever the load and the mapping do not throw.
        IReadOnlyList<DataQualitySummaryRaw> summaries =
            await unitOfWork.DataQualitySummariesRepository.GetTableSummaryAsync(request.TableId, cancellationToken);

        return Result<DataQualitySummaryHistory>.Success(mapper.Map<DataQualitySummaryHistory>(summaries));
    }
}

public sealed class GetDataQualityTableSummaryHistoryQueryValidator
    : AbstractValidator<GetDataQualityTableSummaryHistoryQuery>
{
    public GetDataQualityTableSummaryHistoryQueryValidator(IUnitOfWork unitOfWork)
    {
        RuleFor(query => query.TableId)
            .MustBeValidId()
            .ChildRules(tableId =>
            {
                // Existence is checked through the data set repository, so the table id is treated
                // as a data set id. A missing one reports the data set not-found code and message.
                tableId.RuleFor(id => id)
                    .MustAsync(async (id, cancellationToken) => await unitOfWork.DataSetsRepository.ExistsAsync(id, cancellationToken))
                    .WithMessage(DataSetErrors.notFound.Description)
                    .WithErrorCode(DataSetErrors.notFound.Code);
            })
            .DependentRules(() =>
                RuleFor(query => query.TableId)
                    .MustAsync(async (id, cancellationToken) =>
                    {
                        // Reads only the database id and type for the data set, without permission
                        // filtering. The type string becomes an enum, and the matching database
                        // support object reports whether data quality is available.
                        DatabaseIdWithType database = await unitOfWork.DataSetsRepository
                            .ProjectToFirstOrDefaultWithoutPermissionsAsync<DatabaseIdWithType>(id, cancellationToken);

                        return DatabaseSupportFactoryShared.GetDatabaseSupport(
                                SharedDatabaseTypeEnum.StringToType(database.Type), false)
                            .SupportsDataQuality;
                    })
                    .WithMessage(DataQualityErrors.notSupported.Description)
                    .WithErrorCode(DataQualityErrors.notSupported.Code)
            );
    }
}
