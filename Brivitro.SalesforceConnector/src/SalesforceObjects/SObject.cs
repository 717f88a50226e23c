namespace Brivitro.SalesforceConnector.SalesforceObjects
{
    /// <summary>
    /// One object (table) of a Salesforce organisation, as the global describe lists it.
    /// </summary>
    public class SObject
    {
        /// <summary>API name, e.g. "Account" or "Invoice__c".</summary>
        public string Name { get; set; }

        /// <summary>Label shown to users, e.g. "Account".</summary>
        public string Label { get; set; }

        /// <summary>True for a custom object (API name ending in "__c").</summary>
        public bool Custom { get; set; }
    }
}
