/*
 * Keeps a single static ILoginStrategy that is shared across the process and starts as
 * DefaultLoginStrategy. GetUserName asks that strategy for the current login.
 */
namespace Brivitro.Data.Base.Tools {
    public class LoginStrategy {
        private static ILoginStrategy strategy = new DefaultLoginStrategy();
        public LoginStrategy() { }

        /// <summary>
        /// Constructing with a strategy replaces the shared strategy for every caller, not just
        /// this instance.
        /// </summary>
        public LoginStrategy(ILoginStrategy strategy) {
            LoginStrategy.strategy = strategy;
        }
        /// <summary>
        /// A null strategy makes later GetUserName calls throw.
        /// </summary>
        public static void SetStrategy(ILoginStrategy strategy) {
            LoginStrategy.strategy = strategy;
        }
        public static string GetUserName() {
            return strategy.GetUserLogin();
        }
    }
}
