/*
 * JSON property names read from an OpenLineage run event. RUN_ID is looked up inside the run
 * object, while JOB_NAMESPACE and JOB_NAME are the keys inside the job object.
 */
namespace Brivitro.Application.Features.OpenLineage.Commands.CreateOpenLineageRunEventCommand;

public static class OpenLineageJsonPropertyNames
{
    public const string RUN = "run";
    public const string RUN_ID = "runId";
    public const string EVENT_TYPE = "eventType";
    public const string JOB = "job";
    public const string JOB_NAMESPACE = "namespace";
    public const string JOB_NAME = "name";
    public const string EVENT_TIME = "eventTime";
}
