/*
 * Pairs a value of type T with an int count, shown in the debugger as "value: count".
 */
using System.Diagnostics;

namespace Brivitro.DataSources.Base.DataProfiling.Model.Base
{
    [DebuggerDisplay("{Value}: {Count}")]
    public class ValueWithCount<T>
    {
        public T Value { get; set; }

        public int Count { get; set; }
    }
}
