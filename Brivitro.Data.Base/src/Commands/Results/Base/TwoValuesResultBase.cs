/*
 * Holds two protected values with public setters. Derived result classes expose them under their
 * own property names, so SetFirst and the named property share one field.
 */
namespace Brivitro.Data.Base.Commands.Results.Base {
    public abstract class TwoValuesResultBase<T1, T2> {
        protected T1 FirstValue { get; set; }
        protected T2 SecondValue { get; set; }
        public void SetFirst(T1 value) {
            FirstValue = value;
        }
        public void SetSecond(T2 value) {
            SecondValue = value;
        }
    }
}
