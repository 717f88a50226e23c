namespace Brivitro.SalesforceConnector.SalesforceObjects
{
    /// <summary>
    /// One field (column) of a described Salesforce object.
    /// </summary>
    public class SObjectField
    {
        /// <summary>API name, e.g. "AccountNumber".</summary>
        public string Name { get; set; }

        public string Label { get; set; }

        /// <summary>Salesforce field type, e.g. "id", "string", "reference", "currency".</summary>
        public string Type { get; set; }

        /// <summary>Maximum length of text fields; 0 for types without a length.</summary>
        public int Length { get; set; }

        /// <summary>True when the field may be empty.</summary>
        public bool Nillable { get; set; }

        public string DefaultValue { get; set; }

        /// <summary>True for an auto-number field.</summary>
        public bool AutoNumber { get; set; }

        /// <summary>Formula of a formula (calculated) field; null otherwise.</summary>
        public string CalculatedFormula { get; set; }
    }
}
