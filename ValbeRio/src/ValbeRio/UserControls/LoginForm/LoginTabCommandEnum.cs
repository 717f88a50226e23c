/*
 * Names the commands a login tab can issue, and flags which ones perform an action.
 */
namespace ValbeRio.UserControls.LoginForm
{
    public class LoginTabCommandEnum
    {
        public enum LoginTabCommand { Unknown, File, Server, Existing, New, CreateFile, CreateServer, OpenFile, OpenServer, None };

        /// <summary>
        /// True only for the four Create and Open commands; navigation choices, Unknown and None
        /// give false.
        /// </summary>
        public static bool IsCommand(LoginTabCommand command)
        {
            switch (command)
            {
                case LoginTabCommand.CreateFile:
                case LoginTabCommand.CreateServer:
                case LoginTabCommand.OpenFile:
                case LoginTabCommand.OpenServer:
                    return true;
                default:
                    return false;
            }
        }
    }
}
