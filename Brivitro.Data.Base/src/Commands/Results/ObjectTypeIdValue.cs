/*
 * Holds an object type, id and value in the base's first, second and third values. SetFirst,
 * SetSecond and SetThird therefore change ObjectType, Id and Value.
 */
using Brivitro.Data.Base.Commands.Results.Base;
namespace Brivitro.Data.Base.Commands.Results {
    public class ObjectTypeIdValue : ThreeValuesResultBase<string, int, string> {
        public ObjectTypeIdValue(){}
        public ObjectTypeIdValue(string objectType, int id, string value) {
            ObjectType = objectType;
            Id = id;
            Value = value;
        }
        public string ObjectType { get { return FirstValue; } set { FirstValue = value; } }
        public int Id { get { return SecondValue; } set { SecondValue = value; } }
        public string Value { get { return ThirdValue; } set { ThirdValue = value; } }
    }
}
