/*
 * Holds a classificator title together with a ClassificatorCustomField, a CustomFieldRow and an
 * IsInserted flag, as a plain settable record with no behaviour.
 */
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Model.Data.Classificator;

namespace Brivitro.DataProcessing.Classificator
{
    public class ClassificatorCustomFieldContainer
    {
        public string ClassificatorTitle { get; set; }
        public ClassificatorCustomField ClassificatorCustomField { get; set; }
        public CustomFieldRow CustomField { get; set; }
        public bool IsInserted { get; set; }

    }
}
