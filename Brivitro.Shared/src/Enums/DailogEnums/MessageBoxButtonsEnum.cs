/*
 * Lists the button sets a message box can show; OK comes first, so it is the default.
 */
namespace Brivitro.Shared.Enums.DailogEnums
{
    public class MessageBoxButtonsEnum
    {
        public enum MessageBoxButtons
        {
            OK,
            OKCancel,
            AbortRetryIgnore,
            YesNoCancel,
            YesNo,
            RetryCancel,
            CancelTryContinue
        }
    }
}
