using System.Reflection;

namespace Brivitro.UserContext.Tools
{
	public static class ProductVersion
	{
		/// <summary>
		/// Each read reflects on the executing assembly. The revision part is left out of Version.
		/// </summary>
		static int Major => Assembly.GetExecutingAssembly().GetName().Version.Major;
		static int Minor => Assembly.GetExecutingAssembly().GetName().Version.Minor;
		static int Build => Assembly.GetExecutingAssembly().GetName().Version.Build;
		public static string Version => $"{Major}.{Minor}.{Build}";

		/// <summary>
		/// Non-production builds get a ".dev" suffix, so 1.2.3 becomes "1.2.3.dev".
		/// </summary>
		public static string GetVersionWithEnvironmentString(bool isProductionEnvironment)
		{
			return Version + (isProductionEnvironment ? string.Empty : ".dev");
		}
	}
}
