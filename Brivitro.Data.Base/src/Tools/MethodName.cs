using System.Runtime.CompilerServices;
namespace Brivitro.Data.Base.Tools {
    /// <summary>
    /// Returns the caller's member name, which the compiler fills in.
    /// </summary>
    public static class MethodName {
        /// <summary>
        /// A property getter that calls this gets the property's name back. An explicit argument
        /// replaces the filled-in name.
        /// </summary>
        public static string GetMethodName([CallerMemberName]string name = null) {
            return name;
        }
    }
}
