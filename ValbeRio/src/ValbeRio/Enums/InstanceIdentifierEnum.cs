namespace ValbeRio.Enums
{
    /// <summary>
    /// How an Oracle instance is named in a connection: by service name or by SID.
    /// </summary>
    public enum InstanceIdentifierEnum
    {
        ServiceName,
        SID
    }
}
