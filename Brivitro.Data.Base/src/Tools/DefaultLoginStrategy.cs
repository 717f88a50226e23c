/*
 * Login strategy that reports an empty user login.
 */
namespace Brivitro.Data.Base.Tools {
    public class DefaultLoginStrategy : ILoginStrategy{
        public string GetUserLogin() {
            return string.Empty;
        }
    }
}
