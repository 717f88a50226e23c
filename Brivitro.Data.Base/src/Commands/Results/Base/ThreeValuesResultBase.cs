/*
 * Adds a third protected value and its setter to the two-value base.
 */
namespace Brivitro.Data.Base.Commands.Results.Base {
    public abstract class ThreeValuesResultBase<T1, T2, T3> : TwoValuesResultBase<T1, T2> {
        protected T3 ThirdValue { get; set; }
        public void SetThird(T3 value) {
            ThirdValue = value;
        }
    }
}
