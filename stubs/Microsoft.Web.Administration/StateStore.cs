// Stands in for IIS's applicationHost.config: the state of the stand-in IIS, kept as XML in
// <ApplicationData>/BrivitroHostStandIns/iis.xml (or $BRIVITRO_STANDIN_DIR/iis.xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Brivitro.StandIns;

namespace Microsoft.Web.Administration
{
    public class IisState
    {
        public List<SiteState> Sites { get; set; } = new List<SiteState>();
        public List<PoolState> Pools { get; set; } = new List<PoolState>();
        public List<SectionState> Sections { get; set; } = new List<SectionState>();
        public long NextSiteId { get; set; } = 1;
    }

    public class SiteState
    {
        public long Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// False by default in this stub, while the IIS schema makes serverAutoStart true by
        /// default.
        /// </summary>
        public bool ServerAutoStart { get; set; }
        public string ApplicationPoolName { get; set; }
        public ObjectState State { get; set; } = ObjectState.Stopped;
        public List<BindingState> Bindings { get; set; } = new List<BindingState>();
        public List<ApplicationState> Applications { get; set; } = new List<ApplicationState>();
    }

    public class BindingState
    {
        public string Protocol { get; set; }
        public string BindingInformation { get; set; }
    }

    public class ApplicationState
    {
        public string Path { get; set; }
        public string ApplicationPoolName { get; set; }
        public List<VirtualDirectoryState> VirtualDirectories { get; set; } = new List<VirtualDirectoryState>();
    }

    public class VirtualDirectoryState
    {
        public string Path { get; set; }
        public string PhysicalPath { get; set; }
    }

    public class PoolState
    {
        public string Name { get; set; }
        public string ManagedRuntimeVersion { get; set; } = "v4.0";
        public bool LoadUserProfile { get; set; }
        public ObjectState State { get; set; } = ObjectState.Started;
    }

    public class SectionState
    {
        /// <summary>Site name for a site's web configuration, empty for the application host configuration.</summary>
        public string Scope { get; set; } = "";
        public string Path { get; set; }
        public List<AttributeState> Attributes { get; set; } = new List<AttributeState>();
        public List<CollectionState> Collections { get; set; } = new List<CollectionState>();
    }

    public class CollectionState
    {
        public string Name { get; set; } = "";
        public List<ElementState> Elements { get; set; } = new List<ElementState>();
    }

    public class ElementState
    {
        public string ElementName { get; set; }
        public List<AttributeState> Attributes { get; set; } = new List<AttributeState>();
    }

    public class AttributeState
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    internal static class StateStore
    {
        private const string FileName = "iis.xml";
        private static readonly object gate = HostStandInState.Gate;
        private static readonly XmlSerializer serializer = HostStandInState.Serializer<IisState>.Instance;

        public static string FilePath => HostStandInState.Path(FileName);

        public static IisState Load() => HostStandInState.Load(FileName, () => new IisState());

        /// <summary>
        /// Save overwrites the file whatever changed on disk since it was loaded, while IIS refuses
        /// to commit when applicationHost.config changed after it was read.
        /// </summary>
        public static void Save(IisState state)
        {
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                var temp = FilePath + ".tmp";
                using (var stream = File.Create(temp))
                {
                    serializer.Serialize(stream, state);
                }
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
                File.Move(temp, FilePath);
            }
        }

        /// <summary>Runtime state (Start/Stop) applies at once, as in IIS, without CommitChanges.</summary>
        public static void Update(Action<IisState> change)
        {
            lock (gate)
            {
                var state = Load();
                change(state);
                Save(state);
            }
        }
    }
}
