namespace Brivitro.Model.Enums
{
    /// <summary>
    /// Name identifier of a custom connector query (Brivitro.Model.Data.CustomConnectors.CustomConnectorQuery.QueryName).
    /// No caller names a value yet.
    /// </summary>
    public class CustomConnectorQueryNameEnum
    {
        public enum CustomConnectorQueryName
        {
        }
    }
}
