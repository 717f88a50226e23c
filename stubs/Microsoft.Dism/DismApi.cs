// Stands in for Microsoft.Dism (DismApi, DismSession, DismFeature, DismFeatureCollection, DismFeatureInfo,
// DismPackageFeatureState, DismLogLevel, DismException, DismRebootRequiredException): the optional features of the
// stand-in Windows host and their states, kept in <ApplicationData>/BrivitroHostStandIns/dism.xml
// (or $BRIVITRO_STANDIN_DIR/dism.xml). The host offers the web server features, all disabled until enabled.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Brivitro.StandIns;

namespace Microsoft.Dism
{
    public enum DismLogLevel { LogErrors = 0, LogErrorsWarnings = 1, LogErrorsWarningsInfo = 2 }

    public enum DismPackageFeatureState
    {
        NotPresent = 0, UninstallPending = 1, Staged = 2, Removed = 3, Resolved = 3, Installed = 4,
        InstallPending = 5, Superseded = 6, PartiallyInstalled = 7
    }

    public class DismException : Exception
    {
        public DismException(string message) : base(message) { }
    }

    public class DismRebootRequiredException : DismException
    {
        public DismRebootRequiredException(string message) : base(message) { }
    }

    public sealed class DismSession : IDisposable
    {
        internal bool IsClosed { get; set; }
        public void Dispose() => IsClosed = true;
    }

    public sealed class DismFeature
    {
        public string FeatureName { get; internal set; }
        public DismPackageFeatureState State { get; internal set; }
    }

    public sealed class DismFeatureCollection : ReadOnlyCollection<DismFeature>
    {
        internal DismFeatureCollection(IList<DismFeature> list) : base(list) { }
    }

    public sealed class DismFeatureInfo
    {
        public string FeatureName { get; internal set; }
        public DismPackageFeatureState FeatureState { get; internal set; }
    }

    public class FeatureState
    {
        public string Name { get; set; }
        public DismPackageFeatureState State { get; set; }
    }

    public static class DismApi
    {
        private static readonly string[] offeredFeatures =
        {
            "IIS-WebServerRole", "IIS-WebServer", "IIS-CommonHttpFeatures", "IIS-RequestFiltering", "IIS-StaticContent",
            "IIS-DefaultDocument", "IIS-WebSockets", "IIS-HttpLogging", "IIS-HttpCompressionStatic", "IIS-ASPNET45",
            "IIS-ManagementConsole", "NetFx4Extended-ASPNET45"
        };

        private const string FileName = "dism.xml";
        private static readonly object gate = HostStandInState.Gate;
        private static readonly XmlSerializer serializer = HostStandInState.Serializer<List<FeatureState>>.Instance;
        private static int initializeCount;
        private static string lastError = string.Empty;

        private static string FilePath => HostStandInState.Path(FileName);

        public static void Initialize(DismLogLevel logLevel)
        {
            // The log level is ignored here, unlike Microsoft.Dism, whose Initialize hands it to
            // DISM to set its logging level.
            lock (gate) { initializeCount++; }
        }

        public static void Shutdown()
        {
            lock (gate)
            {
                if (initializeCount == 0)
                {
                    throw new DismException("DismApi was not initialized.");
                }
                initializeCount--;
            }
        }

        public static DismSession OpenOnlineSession()
        {
            EnsureInitialized();
            return new DismSession();
        }

        public static void CloseSession(DismSession session)
        {
            if (session == null || session.IsClosed)
            {
                throw new DismException("The session is not open.");
            }
            session.IsClosed = true;
        }

        public static string GetLastErrorMessage() => lastError;

        public static DismFeatureCollection GetFeatures(DismSession session)
        {
            EnsureOpen(session);
            return new DismFeatureCollection(Load().Select(f => new DismFeature { FeatureName = f.Name, State = f.State }).ToList());
        }

        public static DismFeatureInfo GetFeatureInfo(DismSession session, string featureName)
        {
            EnsureOpen(session);
            var feature = Load().FirstOrDefault(f => string.Equals(f.Name, featureName, StringComparison.OrdinalIgnoreCase));
            if (feature == null)
            {
                lastError = $"Feature name {featureName} is unknown.";
                throw new DismException(lastError);
            }
            return new DismFeatureInfo { FeatureName = feature.Name, FeatureState = feature.State };
        }

        public static void EnableFeatureByPackageName(DismSession session, string featureName, string packageName, bool limitAccess, bool enableAll)
        {
            EnsureOpen(session);
            lock (gate)
            {
                var features = Load();
                var feature = features.FirstOrDefault(f => string.Equals(f.Name, featureName, StringComparison.OrdinalIgnoreCase));
                if (feature == null)
                {
                    lastError = $"Feature name {featureName} is unknown.";
                    throw new DismException(lastError);
                }
                // Only the saved state changes and no DismRebootRequiredException is ever thrown
                // here, unlike Microsoft.Dism, which asks DISM to enable the feature and can
                // report that a restart is needed.
                feature.State = DismPackageFeatureState.Installed;
                if (enableAll && featureName.StartsWith("IIS-", StringComparison.OrdinalIgnoreCase))
                {
                    // enableAll also enables the parent features the feature depends on.
                    foreach (var parent in features.Where(f => f.Name == "IIS-WebServerRole" || f.Name == "IIS-WebServer"))
                    {
                        parent.State = DismPackageFeatureState.Installed;
                    }
                }
                Save(features);
            }
        }

        private static void EnsureInitialized()
        {
            if (initializeCount == 0)
            {
                throw new DismException("DismApi was not initialized.");
            }
        }

        private static void EnsureOpen(DismSession session)
        {
            EnsureInitialized();
            if (session == null || session.IsClosed)
            {
                throw new DismException("The session is not open.");
            }
        }

        private static List<FeatureState> Load() =>
            HostStandInState.Load(FileName, () => offeredFeatures.Select(n => new FeatureState { Name = n, State = DismPackageFeatureState.Staged }).ToList());

        private static void Save(List<FeatureState> features)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var stream = File.Create(FilePath))
            {
                serializer.Serialize(stream, features);
            }
        }
    }
}
