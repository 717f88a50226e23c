/*
 * Groups a classificator's titles and descriptions with its list of custom fields.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Enums;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificatorModel : IClassificatorModel
    {
        public string Title { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionSearch { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Get-only and created once in the constructor, so callers change the fields in place
        /// instead of replacing the list.
        /// </summary>
        public List<ClassificatorCustomField> Fields { get; }
        /// <summary>
        /// Filtered again on each read to fields whose IsUsed is true.
        /// </summary>
        public IEnumerable<ClassificatorCustomField> UsedFields => Fields?.Where(x => x.IsUsed);

        public ClassificatorModel()
        {
            Fields = new List<ClassificatorCustomField>();
        }
    }
}
