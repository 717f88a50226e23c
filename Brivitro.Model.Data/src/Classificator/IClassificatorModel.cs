/*
 * Describes a classificator with a settable Id, title, display name and three description strings,
 * plus a read-only sequence of its used ClassificatorCustomField entries.
 */
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Classificator
{
    public interface IClassificatorModel
    {
        string Title { get; set; }
        string DisplayName { get; set; }
        string Description { get; set; }
        string DescriptionPlain { get; set; }
        string DescriptionSearch { get; set; }

        int Id { get; set; }

        IEnumerable<ClassificatorCustomField> UsedFields { get; }
    }
}
