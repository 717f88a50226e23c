/*
 * Pairs an id with an object type name, stored in the base's first and second values.
 */
using Brivitro.Data.Base.Commands.Results.Base;
namespace Brivitro.Data.Base.Commands.Results {
    public class IdType : TwoValuesResultBase<int, string> {
        public IdType(){}
        public IdType(int id, string objectType) {
            this.Id = id;
            this.ObjectType = objectType;
        }
        public int Id { get { return FirstValue; } set { FirstValue = value; } }
        public string ObjectType { get { return SecondValue; } set { SecondValue = value; } }
    }
}
