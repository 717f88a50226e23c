/*
 * Lists the icons a message box can show, with None as the default.
 */
namespace Brivitro.Shared.Enums.DailogEnums
{
    public class MessageBoxIconEnum
    {
        public enum MessageBoxIcon
        {
            None,
            Hand,
            Question,
            Exclamation,
            Asterisk,
            /// <summary>
            /// These aliases share their base members' values, so they compare equal and one switch
            /// cannot list both an alias and its base.
            /// </summary>
            Stop = Hand,
            Error = Hand,
            Warning = Exclamation,
            Information = Asterisk,
        }
    }
}
