/*
 * Pairs a content category with a long count. The label is recomputed through GetValue on every
 * read, so it is null whenever the category is unset.
 */
using System.Diagnostics;
using Brivitro.DataSources.Base.DataProfiling.Enums;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    [DebuggerDisplay("{FieldValueContentTypeValue}: {Count}")]
    public class ValueContentTypeStatistics
    {
        public FieldValueContentTypeEnum.FieldValueContentType? FieldValueContentType { get; set; }

        public string FieldValueContentTypeValue => FieldValueContentTypeEnum.GetValue(FieldValueContentType);

        public long Count { get; set; }
    }
}
