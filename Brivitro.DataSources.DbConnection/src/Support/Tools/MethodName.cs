/*
 * Returns the name of the calling member, which CallerMemberName supplies when the argument is
 * left out.
 */
namespace Brivitro.DataSources.DbConnection.Support.Tools
{
    using System.Runtime.CompilerServices;

    public static class MethodName
    {
        public static string GetMethodName([CallerMemberName] string name = null)
        {
            return name;
        }
    }
}
