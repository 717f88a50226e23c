namespace Brivitro.SSISConnector.DtsxParser
{
    /// <summary>
    /// Direction of a connection used by a task. NONE is the value of a connection that no task
    /// has typed yet.
    /// </summary>
    public enum ConnectionTypeEnum
    {
        NONE,
        SOURCE,
        DESTINATION
    }
}
