/*
 * Provides the inclusive day comparison shared by the licence state strategies.
 */
namespace Brivitro.License.Licenses.Tools.LicenseState
{
    public abstract class BaseStateStrategy
    {
        protected bool IsOlderThan(long timeToCompare, long referenceTime)
        {
            return timeToCompare <= referenceTime;
        }
    }
}
