namespace Brivitro.Model.Enums
{
    /// <summary>
    /// Type classification of a custom connector query (Brivitro.Model.Data.CustomConnectors.CustomConnectorQuery.QueryType).
    /// No caller names a value yet.
    /// </summary>
    public class CustomConnectorQueryTypeEnum
    {
        public enum CustomConnectorQueryType
        {
        }
    }
}
