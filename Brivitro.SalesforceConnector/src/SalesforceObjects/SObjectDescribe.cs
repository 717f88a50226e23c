namespace Brivitro.SalesforceConnector.SalesforceObjects
{
    /// <summary>
    /// The describe of one Salesforce object: the object and its fields in their order.
    /// </summary>
    public class SObjectDescribe : SObject
    {
        public SObjectField[] Fields { get; set; } = new SObjectField[0];
    }
}
