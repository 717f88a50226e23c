/*
 * Two login modes; FirstLogin makes LoginTabManager choose setup tabs first.
 */
namespace ValbeRio.UserControls.LoginForm
{
    public class LoginModeEnum
    {
        public enum LoginMode
        {
            FirstLogin,
            Default
        }
    }
}
