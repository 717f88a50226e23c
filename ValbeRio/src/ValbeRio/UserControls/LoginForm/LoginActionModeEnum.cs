/*
 * Lists which login action is chosen: none, create or open.
 */
namespace ValbeRio.UserControls.LoginForm
{
    public class LoginActionModeEnum
    {
        public enum LoginActionMode
        {
            None = 0,
            Create = 1,
            Open = 2
        }
    }
}
