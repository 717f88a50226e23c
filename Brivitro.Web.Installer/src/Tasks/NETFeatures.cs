/*
 * Detects installed .NET runtimes and ASP.NET Core shared frameworks and picks a Hosting Bundle
 * download link. GetRuntimesListAsync runs dotnet --list-runtimes and caches the output lines in a
 * static list, falling back to a dotnet.exe found through the registry or the Program Files
 * folders. ClearRuntimes drops that cache. The checks parse the cached lines with one of two
 * regexes, keep major version 8, and compare against MinimalVersion, returning null when the list
 * can't be read. GetProperHostingBundleLinkAsync may scrape a direct installer link for the
 * highest installed runtime, defaulting to the fixed 8.0.0 link.
 */
using Serilog;
using System;
using System.Text.RegularExpressions;
using System.Net.Http;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.Web.Installer.Tools;
using System.Threading.Tasks;
using System.Diagnostics;
using Microsoft.Win32;

namespace Brivitro.Web.Installer.Tasks
{
    public static class NETFeatures
	{
		public const string HOSTING_BUNDLE_GENERAL_LINK = "https://dotnet.microsoft.com/en-us/download/dotnet/8.0";

		public const string HOSTING_BUNDLE_8_0_0_DOWNLOAD_LINK = "https://download.visualstudio.microsoft.com/download/pr/2a7ae819-fbc4-4611-a1ba-f3b072d4ea25/32f3b931550f7b315d9827d564202eeb/dotnet-hosting-8.0.0-win.exe";

		public static List<string> HostingBundleDownloadUrls { get; } = new List<string>() { HOSTING_BUNDLE_8_0_0_DOWNLOAD_LINK };

		private static readonly Version minimalVersion = new Version(8, 0, 0);
		public static Version MinimalVersion { get { return minimalVersion; } }

		/// <summary>
		/// Checks require this major version as well as the minimum, so 9.0.1 is rejected even
		/// though it is above 8.0.0.
		/// </summary>
		private const int REQUIRED_MAJOR_VERSION = 8;
		/// <summary>
		/// Matches a line such as "Microsoft.AspNetCore.App 8.0.1 [dir]", capturing 8.0.1 as the
		/// version group and dir as the path group.
		/// </summary>
		private const string CORE_MODULE_REGEX = @"(Microsoft.AspNetCore.App )(?<version>(.?)*) \[(?<path>(.?)*)\]";
		private static readonly Regex coreModuleRegex = new Regex(CORE_MODULE_REGEX);
		private const string CORE_RUNTIME_REGEX = @"(Microsoft.NETCore.App )(?<version>(.?)*) \[(?<path>(.?)*)\]";
		private static readonly Regex coreRuntimeRegex = new Regex(CORE_RUNTIME_REGEX);

		/// <summary>
		/// Shared by every check. Null means not read yet, and ClearRuntimes resets it to force a
		/// fresh read.
		/// </summary>
		private static List<string> runtimesList = null;

		public static async Task<List<string>> GetRuntimesListAsync()
		{
			// An empty list is a non-null cache hit, so a machine with no runtimes is probed only
			// once. A null result from the fallback is not cached and leads to a new probe on the
			// next call.
			if(runtimesList != null)
			{
				return runtimesList; // this is used to save new process execution - process might be slow on some OSes so this is a huge performance boost
			}

			if(runtimesList == null)
			{
				runtimesList = new List<string>();
			}
			runtimesList = await GetRuntimesAsync(); // standard dotnet check, works on most installations
			// Null means the process call failed and empty means no output; both lead to the
			// folder fallback.
			if(runtimesList == null || runtimesList.Count == 0) // try reading from Windows Registry
			{
				if(runtimesList == null)
				{
					runtimesList = new List<string>();
				}
				string runtimeDirectory = null;
				try
				{
					// Registry.GetValue gives null when the key is missing and the string.Empty
					// default when the value is missing. Both fall through to the Program Files
					// checks.
					runtimeDirectory = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\dotnet\Setup\InstalledVersions\x64\sharedhost", "Path", string.Empty)?.ToString();
				}
				catch(Exception ex)
				{
					LoggerTool.LogException(ex, nameof(GetRuntimesListAsync));
				}
				try
				{
					// Search order is the registry folder, then Program Files, then Program Files
					// (x86); the first folder that exists is used.
					if(string.IsNullOrEmpty(runtimeDirectory) || !Directory.Exists(runtimeDirectory))
					{
						runtimeDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "dotnet");
					}
					if(!Directory.Exists(runtimeDirectory))
					{
						runtimeDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "dotnet");
					}
					if(Directory.Exists(runtimeDirectory))
					{
						runtimesList = await GetRuntimesAsync(runtimeDirectory);
					}
				}
				catch(Exception ex)
				{
					LoggerTool.LogException(ex, nameof(GetRuntimesListAsync));
				}
			}
			return runtimesList;
		}
		/// <summary>
		/// Returns the trimmed, non-blank output lines of dotnet --list-runtimes. It returns an
		/// empty list when the executable file does not exist and null when anything throws, and
		/// callers treat null as indeterminate.
		/// </summary>
		private static async Task<List<string>> GetRuntimesAsync(string directory = null)
		{
			try
			{
				List<string> runtimesList = new List<string>(); ;
				var cancellationToken = new System.Threading.CancellationTokenSource();
				// The ten-second limit applies only to WaitForExitAsync, which starts after both
				// streams have been read to the end. A cancellation throws, and the catch turns
				// that into null.
				cancellationToken.CancelAfter(10000);

				string processFileName = "dotnet";
				if(!string.IsNullOrEmpty(directory))
				{
					processFileName = Path.Combine(directory, processFileName + ".exe");
				}
				if(!File.Exists(processFileName))
				{
					return runtimesList;
				}
				
				using(Process p = new Process())
				{
					p.StartInfo.UseShellExecute = false;
					p.StartInfo.RedirectStandardOutput = true;
					p.StartInfo.RedirectStandardError = true;
					p.StartInfo.FileName = processFileName;
					p.StartInfo.Arguments = "--list-runtimes";
					p.StartInfo.CreateNoWindow = true;
					p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					p.Start();

					string output = await p.StandardOutput.ReadToEndAsync();
					string errors = await p.StandardError.ReadToEndAsync();
					await p.WaitForExitAsync(cancellationToken.Token);

					if(!string.IsNullOrEmpty(errors))
					{
						Log.Error("dotnet errors: " + errors);
					}

					if(!string.IsNullOrWhiteSpace(output))
					{
						// Splitting on both CRLF and LF handles either line ending, and each
						// remaining line is one runtime entry.
						var outputLines = output.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Where(x => x.Length > 0); // TrimEntries is .NET 5+
						runtimesList.AddRange(outputLines);
					}
					return runtimesList;
				}

			}
			catch(Exception ex)
			{
				LoggerTool.LogException(ex, nameof(GetRuntimesAsync));
				return null;
			}
		}
		public static void ClearRuntimes()
		{
			runtimesList = null;
		}
		/// <summary>
		/// True when any Microsoft.AspNetCore.App version has major 8 and is at least 8.0.0. For
		/// example, lines for 8.0.1 and 6.0.25 give true, and 6.0.25 alone gives false. An empty
		/// list gives false, and an unreadable list or an exception gives null.
		/// </summary>
		public static async Task<bool?> IsCoreModuleInstalledAsync()
		{
			try
			{
				var runtimesList = await GetRuntimesListAsync();
				if(runtimesList == null)
				{
					// indeterminate
					return null;
				}

				if(runtimesList.Count < 1)
				{
					return false;
				}

				// Prerelease versions such as 9.0.0-rc.1 fail Version.TryParse and are dropped.
				var versions = runtimesList
								.Where(x => coreModuleRegex.IsMatch(x))
								.Select(x => coreModuleRegex.Match(x))
								.Select(x => x.Groups["version"].Value)
								.Select(x => Version.TryParse(x, out var parsed) ? parsed : null)
								.Where(x => x != null)
								.ToList();

				return versions.Any(x => x.Major == REQUIRED_MAJOR_VERSION && x >= minimalVersion);
			}
			catch
			{
				// indeterminate
				return null;
			}
		}
		/// <summary>
		/// Same test as IsCoreModuleInstalledAsync, applied to Microsoft.NETCore.App lines.
		/// </summary>
		public static async Task<bool?> IsCoreRuntimeInstalledAsync()
		{
			try
			{
				var runtimesList = await GetRuntimesListAsync();
				if(runtimesList == null)
				{
					// indeterminate
					return null;
				}

				if(runtimesList.Count < 1)
				{
					return false;
				}

				var versions = runtimesList
								.Where(x => coreRuntimeRegex.IsMatch(x))
								.Select(x => coreRuntimeRegex.Match(x))
								.Select(x => x.Groups["version"].Value)
								.Select(x => Version.TryParse(x, out var parsed) ? parsed : null)
								.Where(x => x != null)
								.ToList();

				return versions.Any(x => x.Major == REQUIRED_MAJOR_VERSION && x >= minimalVersion);
			}
			catch
			{
				// indeterminate
				return null;
			}
		}

		/// <summary>
		/// Returns the highest Microsoft.NETCore.App version with major 8. Max over an empty
		/// sequence of Version returns null rather than throwing, so no 8.x runtime gives null.
		/// </summary>
		public static async Task<Version> GetHighestCoreRuntimeInstalledVersionAsync()
		{
			try
			{
				var runtimesList = await GetRuntimesListAsync();
				if(runtimesList == null || runtimesList.Count < 1)
				{
					return null;
				}

				var versions = runtimesList
								.Where(x => coreRuntimeRegex.IsMatch(x))
								.Select(x => coreRuntimeRegex.Match(x))
								.Select(x => x.Groups["version"].Value)
								.Select(x => Version.TryParse(x, out var parsed) ? parsed : null)
								.Where(x => x != null)
								.ToList();

				return versions.Where(x => x.Major == REQUIRED_MAJOR_VERSION).Max();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// The flag is true only when the runtime and the ASP.NET Core module both include exactly
		/// 8.0.0 and no higher 8.x module exists. The version is the highest 8.x module version.
		/// Example: runtime 8.0.0 with modules 8.0.0 and 8.0.1 gives (false, 8.0.1).
		/// </summary>
		public static async Task<(bool? RuntimeAndModuleAreInstalled, Version version)> IsExactHostingBundleVersionInstalledAsync()
		{
			try
			{
				var runtimesList = await GetRuntimesListAsync();
				if(runtimesList == null)
				{
					return (null, null);
				}

				if(runtimesList.Count < 1)
				{
					return (false, null);
				}

				var versionsRuntime = runtimesList
								.Where(x => coreRuntimeRegex.IsMatch(x))
								.Select(x => coreRuntimeRegex.Match(x))
								.Select(x => x.Groups["version"].Value)
								.Select(x => Version.TryParse(x, out var parsed) ? parsed : null)
								.Where(x => x != null)
								.ToList();

				var versions = runtimesList
								.Where(x => coreModuleRegex.IsMatch(x))
								.Select(x => coreModuleRegex.Match(x))
								.Select(x => x.Groups["version"].Value)
								.Select(x => Version.TryParse(x, out var parsed) ? parsed : null)
								.Where(x => x != null)
								.ToList();

				var runtimeInstalledVersion = versions.Where(x => x.Major == REQUIRED_MAJOR_VERSION).Max();

				bool moduleAndRuntimeAreExact =
					versionsRuntime.Any(x => x == minimalVersion) &&
					versions.Any(x => x == minimalVersion) && runtimeInstalledVersion == minimalVersion;

				return (moduleAndRuntimeAreExact, runtimeInstalledVersion);
			}
			catch
			{
				return (null, null);
			}
		}

		/// <summary>
		/// Returns direct link to most appropriate Hosting Bundle of Microsoft .NET Core
		/// </summary>
		/// <param name="isRuntimeInstalled">
		/// true - return user download link, 
		/// false/null - return direct link to current Installer version required Microsoft .NET Core 8.0
		/// </param>
		public static async Task<string> GetProperHostingBundleLinkAsync(bool? isRuntimeInstalled)
		{
			string coreModuleLink = HOSTING_BUNDLE_8_0_0_DOWNLOAD_LINK;

			// Only a confirmed runtime above 8.0.0 switches to a scraped link. Null, false,
			// exactly 8.0.0 or a failed scrape keep the fixed 8.0.0 link; a highest runtime of
			// 8.0.4 scrapes the 8.0.4 page.
			if(isRuntimeInstalled == true)
			{
				var hostingBundleVersion = await GetHighestCoreRuntimeInstalledVersionAsync();
				if(hostingBundleVersion != null && hostingBundleVersion > MinimalVersion)
				{
					var url = await GetDirectHostingBundleDownloadURLAsync(hostingBundleVersion);
					if(!string.IsNullOrWhiteSpace(url))
					{
						coreModuleLink = url;
					}
				}
			}
			return coreModuleLink;
		}
		/// <summary>
		/// Returns link to User-friendly version (with Next buttons)
		/// </summary>
		public static string GetUserHostingBundleDownloadURL(Version version)
		{
			try
			{
				if(version == null)
				{
					return null;
				}
				return GenerateGeneralHostingBundleLink(version);
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Returns direct link to Hosting Bundle of Microsoft .NET Core based on User-friendly link
		/// </summary>
		public static async Task<string> GetDirectHostingBundleDownloadURLAsync(Version version)
		{
			try
			{
				if(version == null)
				{
					return null;
				}
				// Build is the third component, so any 8.0.0 version gets the fixed link without a
				// network call.
				if($"{version.Major}.{version.Minor}.{version.Build}" == "8.0.0")
				{
					return HOSTING_BUNDLE_8_0_0_DOWNLOAD_LINK;
				}
				using(HttpClient client = new HttpClient())
				{
					var generalLink = GenerateGeneralHostingBundleLink(version);
					string downloadLink;
					using(var response = await client.GetAsync(new Uri(generalLink)))
					{
						var responseBody = await response.Content.ReadAsStringAsync();

						// The link is cut from the page HTML, from just after the directLink href
						// marker to the end of the first ".exe" after it. For example,
						// href="X/dotnet-hosting-8.0.4-win.exe" yields
						// X/dotnet-hosting-8.0.4-win.exe.
						string pattern = "id=\"directLink\" href=\"";
						var downloadLinkStart = responseBody.IndexOf(pattern) + pattern.Length;

						var extension = ".exe";
						var downloadLinkEnd = responseBody.IndexOf(extension, downloadLinkStart) + extension.Length;
						downloadLink = responseBody.Substring(downloadLinkStart, downloadLinkEnd - downloadLinkStart);
					}
					if(string.IsNullOrWhiteSpace(downloadLink))
					{
						return null;
					}

					// A second request checks that the scraped link answers with a success status
					// before it is returned. Any exception, including a malformed URI, ends in
					// null.
					using(var response = await client.GetAsync(new Uri(downloadLink)))
					{
						return response.IsSuccessStatusCode ? downloadLink : null;
					}
				}
			}
			catch
			{ }
			return null;
		}
		/// <summary>
		/// Uses only Major.Minor.Build, so a fourth Revision part is ignored.
		/// </summary>
		private static string GenerateGeneralHostingBundleLink(Version version)
		{
			// example link: https://dotnet.microsoft.com/en-us/download/dotnet/thank-you/runtime-aspnetcore-6.0.11-windows-hosting-bundle-installer
			return $"https://dotnet.microsoft.com/en-us/download/dotnet/thank-you/runtime-aspnetcore-{version.Major}.{version.Minor}.{version.Build}-windows-hosting-bundle-installer";
		}
	}
}
