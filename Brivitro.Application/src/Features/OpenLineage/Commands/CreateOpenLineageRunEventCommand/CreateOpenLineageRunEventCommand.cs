/*
 * Accepts an OpenLineage run event, checks it with FluentValidation rules, and stores it through
 * the unit of work's OpenLineage events repository. The command only wraps the posted EventData.
 * The validator requires the body, run and job to exist, the run id, event type, job namespace and
 * job name to be non-empty and within length limits, and the event time to be set. The handler
 * copies the key fields into an OpenLineageEvent, serializes the whole EventData to JSON for
 * storage and returns the repository's result. A JsonException is turned into the
 * invalid-JSON-format error.
 */
using AutoMapper;
using Brivitro.Application.Features.OpenLineage.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.OpenLineage.Models;
using Brivitro.Public.Models.Public.v1.Features.OpenLineage;
using Brivitro.Public.Models.Public.v1.Features.OpenLineage.Responses;
using Brivitro.Application.Common.Interfaces.Mediator;
using MediatR;
using System.Text.Json;
using FluentValidation;

namespace Brivitro.Application.Features.OpenLineage.Commands.CreateOpenLineageRunEventCommand;

public class CreateOpenLineageRunEventCommand : ICommandRequest<CreateOpenLineageEventResponse>
{
    public EventData EventData { get; set; }

    public CreateOpenLineageRunEventCommand(EventData eventData)
    {
        EventData = eventData;
    }
}

internal sealed class CreateOpenLineageRunEventCommandHandler : ICommandRequestHandler<CreateOpenLineageRunEventCommand, CreateOpenLineageEventResponse> 
{
    private IUnitOfWork unitOfWork;

    public CreateOpenLineageRunEventCommandHandler(IUnitOfWork unitOfWork, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CreateOpenLineageEventResponse>> Handle(CreateOpenLineageRunEventCommand request, CancellationToken cancellationToken)
    {
        try
        {
            // EventTime falls back to DateTime.Now, the local clock, when the event carries none.
            var openLineageEvent = new OpenLineageEvent
            {
                RunId = request.EventData.Run.RunId,
                EventTime = request.EventData.EventTime ?? DateTime.Now,
                JobNamespace = request.EventData.Job.Namespace,
                JobName = request.EventData.Job.Name,
                EventData = JsonSerializer.Serialize(request.EventData),
                EventType = request.EventData.EventType
            };

            // The repository's Result is returned as is, so its success or failure goes straight
            // to the caller.
            return await unitOfWork.OpenLineageEventsRepository.CreateAsync(openLineageEvent, cancellationToken);
        }
        catch (JsonException)
        {
            // Only a JsonException, such as one raised by Serialize, is mapped to this error; any
            // other exception propagates.
            return Result<CreateOpenLineageEventResponse>.Failure(OpenLineageErrors.invalidJsonFormat);
        }
    }
}

public class CreateOpenLineageRunEventValidator : AbstractValidator<CreateOpenLineageRunEventCommand>
{
    /// <summary>
    /// Each code's value is set with nameof, so it equals its constant's name, e.g. EMPTY_BODY
    /// holds "EMPTY_BODY".
    /// </summary>
    public const string EMPTY_BODY = nameof(EMPTY_BODY);

    public const string EMPTY_RUN = nameof(EMPTY_RUN);
    public const string EMPTY_JOB = nameof(EMPTY_JOB);

    public const string MISSING_RUN_ID = nameof(MISSING_RUN_ID);
    public const string INVALID_RUN_ID_LENGTH = nameof(INVALID_RUN_ID_LENGTH);

    public const string MISSING_EVENT_TYPE = nameof(MISSING_EVENT_TYPE);
    public const string INVALID_EVENT_TYPE_LENGTH = nameof(INVALID_EVENT_TYPE_LENGTH);

    public const string MISSING_JOB_NAMESPACE = nameof(MISSING_JOB_NAMESPACE);
    public const string INVALID_JOB_NAMESPACE_LENGTH = nameof(INVALID_JOB_NAMESPACE_LENGTH);

    public const string MISSING_JOB_NAME = nameof(MISSING_JOB_NAME);
    public const string INVALID_JOB_NAME_LENGTH = nameof(INVALID_JOB_NAME_LENGTH);

    public const string MISSING_EVENT_TIME = nameof(MISSING_EVENT_TIME);

    /// <summary>
    /// MaximumLength caps, in characters: 1000 for the run id and the event type, 500 for the job
    /// namespace and the job name.
    /// </summary>
    private const int MAX_RUN_ID_LENGTH = 1000;
    private const int MAX_EVENT_TYPE_LENGTH = 1000;
    private const int MAX_JOB_NAMESPACE_LENGTH = 500;
    private const int MAX_JOB_NAME_LENGTH = 500;

    public CreateOpenLineageRunEventValidator()
    {
        // A null body fails only here. Every later rule has a When guard on EventData or on its
        // Run or Job, so those rules are skipped rather than throwing on a null member access.
        RuleFor(command => command.EventData)
            .NotNull()
            .WithErrorCode(EMPTY_BODY);

        // A missing Run or Job is reported with the same EMPTY_BODY code as a missing body.
        RuleFor(command => command.EventData.Run)
            .NotNull()
            .WithErrorCode(EMPTY_BODY)
            .When(command => command.EventData != null);

        RuleFor(command => command.EventData.Job)
            .NotNull()
            .WithErrorCode(EMPTY_BODY)
            .When(command => command.EventData != null);

        // Each WithErrorCode applies to the check just before it: an empty RunId gives
        // MISSING_RUN_ID, and a 1001-character RunId gives INVALID_RUN_ID_LENGTH.
        RuleFor(command => command.EventData.Run.RunId)
            .NotEmpty()
            .WithErrorCode(MISSING_RUN_ID)
            .MaximumLength(MAX_RUN_ID_LENGTH)
            .WithErrorCode(INVALID_RUN_ID_LENGTH)
            .When(command => command.EventData?.Run != null);

        // EventType sits directly on EventData, so it is checked whenever the body exists, whether
        // or not Run and Job are present.
        RuleFor(command => command.EventData.EventType)
            .NotEmpty()
            .WithErrorCode(MISSING_EVENT_TYPE)
            .MaximumLength(MAX_EVENT_TYPE_LENGTH)
            .WithErrorCode(INVALID_EVENT_TYPE_LENGTH)
            .When(command => command.EventData != null);

        RuleFor(command => command.EventData.Job.Namespace)
            .NotEmpty()
            .WithErrorCode(MISSING_JOB_NAMESPACE)
            .MaximumLength(MAX_JOB_NAMESPACE_LENGTH)
            .WithErrorCode(INVALID_JOB_NAMESPACE_LENGTH)
            .When(command => command.EventData?.Job != null);

        RuleFor(command => command.EventData.Job.Name)
            .NotEmpty()
            .WithErrorCode(MISSING_JOB_NAME)
            .MaximumLength(MAX_JOB_NAME_LENGTH)
            .WithErrorCode(INVALID_JOB_NAME_LENGTH)
            .When(command => command.EventData?.Job != null);

        RuleFor(command => command.EventData.EventTime)
            .Must(BeValidDateTime)
            .WithErrorCode(MISSING_EVENT_TIME)
            .When(command => command.EventData != null);
    }
    /// <summary>
    /// Returns false for null and for DateTime.MinValue, so an unset default(DateTime) fails with
    /// MISSING_EVENT_TIME just like a missing value.
    /// </summary>
    private bool BeValidDateTime(DateTime? eventTime)
    {
        return eventTime != null && eventTime != DateTime.MinValue;
    }
}
