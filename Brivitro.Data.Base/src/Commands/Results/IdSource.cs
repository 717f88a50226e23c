/*
 * Pairs an optional id with a flag for whether it comes from the current database, plus a relation
 * group id.
 */
using Brivitro.Data.Base.Commands.Results.Base;

namespace Brivitro.Data.Base.Commands.Results {
    public class IdSource : TwoValuesResultBase<int?, bool> {
        public IdSource(int? id, bool isFromCurrentDatabase, int? relationGroupId) {
            this.Id = id;
            this.IsFromCurrentDatabase = isFromCurrentDatabase;
            this.RelationGroupId = relationGroupId;
        }
        public int? Id { get { return FirstValue; } set { FirstValue = value; } }
        public bool IsFromCurrentDatabase { get { return SecondValue; } set { SecondValue = value; } }
        /// <summary>
        /// Stored outside the base values, so SetFirst and SetSecond never change it.
        /// </summary>
        public int? RelationGroupId { get; set; }
    }
}
