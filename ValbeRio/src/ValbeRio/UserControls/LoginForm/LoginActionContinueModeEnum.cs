/*
 * Defines how a login action may continue (no continuation, continue, or reconnect) and wraps that
 * choice in a result object.
 */
namespace ValbeRio.UserControls.LoginForm
{
    public class LoginActionContinueModeEnum
    {
        public enum LoginActionContinueMode
        {
            None = 0,
            Continue = 1,
            Reconnect = 2
        }
    }

    public class ActionResult
    {
        public LoginActionContinueModeEnum.LoginActionContinueMode ContinueMode { get; set; }

        /// <summary>
        /// A parameterless result defaults to None, meaning no continuation.
        /// </summary>
        public ActionResult() {
            this.ContinueMode = LoginActionContinueModeEnum.LoginActionContinueMode.None;
        }

        public ActionResult(LoginActionContinueModeEnum.LoginActionContinueMode continueMode)
        {
            this.ContinueMode = continueMode;
        }
    }
}
