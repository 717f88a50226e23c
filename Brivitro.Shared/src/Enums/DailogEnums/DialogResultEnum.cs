/*
 * Lists the possible dialog outcomes; None comes first, so it is the enum's default value.
 */
namespace Brivitro.Shared.Enums.DailogEnums
{
    public class DialogResultEnum
    {
        public enum DialogResult
        {
            None,
            OK,
            Cancel,
            Abort,
            Retry,
            Ignore,
            Yes,
            No,
            TryAgain,
            Continue
        }
    }
}
