/*
 * Lists where login storage lives: not set, file or server.
 */
namespace ValbeRio.UserControls.LoginForm
{
    public class LoginStorageTypeEnum
    {
        public enum LoginStorageType
        {
            NotSet = 0,
            File = 1,
            Server = 2
        }
    }
}
