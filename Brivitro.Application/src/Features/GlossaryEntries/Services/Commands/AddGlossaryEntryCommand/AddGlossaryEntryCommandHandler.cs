/*
 * Creates a glossary entry by mapping the command to a term entity, applying its custom-field
 * values, adding the entity through the unit of work's repository and saving. It then returns the
 * term's id. SQL errors are logged and turned into a failure result instead of being thrown on. No
 * other exception type is caught.
 */
using AutoMapper;
using Brivitro.Application.Common.Extensions.Mappings;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.AddGlossaryEntryCommand;

internal sealed class AddGlossaryEntryCommandHandler : ICommandRequestHandler<AddGlossaryEntryCommand, int>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;
    private readonly ICustomFieldsMapper customFieldsMapper;
    private readonly ILogger<AddGlossaryEntryCommandHandler> logger;

    public AddGlossaryEntryCommandHandler(
        IUnitOfWork unitOfWork,
        IMapper mapper,
        ICustomFieldsMapper customFieldsMapper,
        ILogger<AddGlossaryEntryCommandHandler> logger)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
        this.customFieldsMapper = customFieldsMapper;
        this.logger = logger;
    }

    public async Task<Result<int>> Handle(AddGlossaryEntryCommand request, CancellationToken cancellationToken)
    {
        try
        {
            GlossaryTerms glossaryEntryToCreate = mapper.Map<GlossaryTerms>(request);

            // Must run after the AutoMapper call, because it fills in the entity that call just
            // created.
            customFieldsMapper.Map(glossaryEntryToCreate, request.CustomFields);

            GlossaryTerms insertedGlossaryEntry = await unitOfWork.GlossaryEntriesRepository
                                                                .AddAsync(glossaryEntryToCreate, cancellationToken);
            // Saving commits the added entity, and TermId is read from the returned entity only
            // afterwards.
            await unitOfWork.SaveChangesAsync(cancellationToken);

            return insertedGlossaryEntry.TermId;
        }
        catch (SqlException sqlEx)
        {
            // Only the inner exception's message is logged, and it is null when the exception has
            // no inner exception.
            logger.LogError("Public API - Glossary entry sql exception occured: {errors}", sqlEx.InnerException?.Message);
            return Result<int>.Failure(ApplicationErrors.SqlException(sqlEx));
        }
    }
}
