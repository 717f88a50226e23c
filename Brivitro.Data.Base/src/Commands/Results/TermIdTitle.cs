/*
 * Pairs a term id with its title, stored as the base's first and second values.
 */
using Brivitro.Data.Base.Commands.Results.Base;
namespace Brivitro.Data.Base.Commands.Results {
    public class TermIdTitle : TwoValuesResultBase<int, string> {
        public int TermId { get { return FirstValue; } set { FirstValue = value; } }
        public string Title { get { return SecondValue; } set { SecondValue = value; } }
    }
}
