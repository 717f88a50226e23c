/*
 * Extends a mask pattern with an optional built-in id and comments, read from the same row as the
 * base columns.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificationMaskPatternExtended : ClassificationMaskPattern
    {
        public int? BuiltInId { get; set; }
        public string Comments { get; set; }

        public ClassificationMaskPatternExtended() { }
        public ClassificationMaskPatternExtended(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            base.Initialize(data);
            // Runs after the base columns are read; typed int? so the property can hold no id at
            // all.
            BuiltInId = data.Field<int?>("built_in_id");
            Comments = data.Field<string>("comments");
        }
    }
}
