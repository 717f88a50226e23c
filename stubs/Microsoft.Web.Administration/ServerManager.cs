// Stands in for Microsoft.Web.Administration's ServerManager, Site, ApplicationPool, Binding, Application and
// VirtualDirectory (IIS): the objects read and change the stand-in state; CommitChanges writes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public enum ObjectState { Starting = 0, Started = 1, Stopping = 2, Stopped = 3, Unknown = 4 }

    public sealed class ServerManager : IDisposable
    {
        private IisState state;

        /// <summary>Read on first use, as IIS's ServerManager reads its configuration only when it is first asked.</summary>
        internal IisState State => state ??= StateStore.Load();

        public ServerManager()
        {
        }

        public SiteCollection Sites => new SiteCollection(this);
        public ApplicationPoolCollection ApplicationPools => new ApplicationPoolCollection(this);

        public void CommitChanges()
        {
            StateStore.Save(State);
        }

        public Configuration GetApplicationHostConfiguration() => new Configuration(this, "");

        public Configuration GetWebConfiguration(string siteName)
        {
            if (!State.Sites.Any(s => s.Name == siteName))
            {
                throw new System.IO.FileNotFoundException($"Site '{siteName}' does not exist.");
            }
            return new Configuration(this, siteName);
        }

        public void Dispose() { }
    }

    public sealed class SiteCollection : IEnumerable<Site>
    {
        private readonly ServerManager manager;
        internal SiteCollection(ServerManager manager) { this.manager = manager; }

        public int Count => manager.State.Sites.Count;

        public Site this[string name]
        {
            get
            {
                var state = manager.State.Sites.FirstOrDefault(s => s.Name == name);
                return state == null ? null : new Site(manager, state);
            }
        }

        public Site this[int index] => new Site(manager, manager.State.Sites[index]);

        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            if (manager.State.Sites.Any(s => s.Name == name))
            {
                throw new ArgumentException($"Cannot add duplicate collection entry of type 'site' with unique key attribute 'name' set to '{name}'");
            }
            var state = new SiteState { Id = manager.State.NextSiteId++, Name = name };
            state.Bindings.Add(new BindingState { Protocol = bindingProtocol, BindingInformation = bindingInformation });
            var root = new ApplicationState { Path = "/" };
            root.VirtualDirectories.Add(new VirtualDirectoryState { Path = "/", PhysicalPath = physicalPath });
            state.Applications.Add(root);
            manager.State.Sites.Add(state);
            return new Site(manager, state);
        }

        public void Remove(Site site)
        {
            manager.State.Sites.RemoveAll(s => s.Name == site.Name);
            manager.State.Sections.RemoveAll(s => s.Scope == site.Name);
        }

        public IEnumerator<Site> GetEnumerator() => manager.State.Sites.Select(s => new Site(manager, s)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class Site
    {
        private readonly ServerManager manager;
        internal SiteState Data { get; }

        internal Site(ServerManager manager, SiteState state)
        {
            this.manager = manager;
            Data = state;
        }

        public long Id => Data.Id;
        public string Name { get => Data.Name; set => Data.Name = value; }
        public bool ServerAutoStart { get => Data.ServerAutoStart; set => Data.ServerAutoStart = value; }
        public ApplicationDefaults ApplicationDefaults => new ApplicationDefaults(Data);
        public BindingCollection Bindings => new BindingCollection(Data);
        public ApplicationCollection Applications => new ApplicationCollection(Data);


        /// <summary>Read from the stored state, so a site started or stopped elsewhere shows its new state.</summary>
        public ObjectState State => StateStore.Load().Sites.FirstOrDefault(x => x.Name == Name)?.State ?? Data.State;

        public ObjectState Start()
        {
            // IIS starts a site only when no other started site listens on the same binding.
            var taken = manager.State.Sites.Any(s => s.Name != Name && s.State == ObjectState.Started
                && s.Bindings.Select(b => b.BindingInformation).Intersect(Data.Bindings.Select(b => b.BindingInformation)).Any());
            if (taken)
            {
                // IIS reports a binding already in use as a COMException, not as an
                // InvalidOperationException.
                throw new InvalidOperationException("Cannot start the site: another web site may be using the same port.");
            }
            SetState(ObjectState.Started);
            return ObjectState.Started;
        }

        public ObjectState Stop()
        {
            SetState(ObjectState.Stopped);
            return ObjectState.Stopped;
        }

        private void SetState(ObjectState value)
        {
            Data.State = value;
            StateStore.Update(s =>
            {
                var stored = s.Sites.FirstOrDefault(x => x.Name == Name);
                if (stored != null)
                {
                    stored.State = value;
                }
            });
        }

        public override string ToString() => Name;
    }

    public sealed class ApplicationDefaults
    {
        private readonly SiteState site;
        internal ApplicationDefaults(SiteState site) { this.site = site; }

        public string ApplicationPoolName
        {
            get => site.ApplicationPoolName;
            set => site.ApplicationPoolName = value;
        }
    }

    public sealed class Binding
    {
        private readonly BindingState state;
        internal Binding(BindingState state) { this.state = state; }

        public string Protocol { get => state.Protocol; set => state.Protocol = value; }
        public string BindingInformation { get => state.BindingInformation; set => state.BindingInformation = value; }
        public string Host => state.BindingInformation?.Split(':').LastOrDefault() ?? "";

        /// <summary>As in IIS: "[protocol] bindingInformation", e.g. "[https] *:443:host".</summary>
        public override string ToString() => $"[{Protocol}] {BindingInformation}";
    }

    public sealed class BindingCollection : IEnumerable<Binding>
    {
        private readonly SiteState site;
        internal BindingCollection(SiteState site) { this.site = site; }

        public int Count => site.Bindings.Count;
        public Binding this[int index] => new Binding(site.Bindings[index]);

        /// <summary>
        /// A binding identical to an existing one is added again here without a check, while IIS
        /// rejects a second binding with the same protocol and binding information.
        /// </summary>
        public Binding Add(string bindingInformation, string bindingProtocol)
        {
            var state = new BindingState { Protocol = bindingProtocol, BindingInformation = bindingInformation };
            site.Bindings.Add(state);
            return new Binding(state);
        }

        public IEnumerator<Binding> GetEnumerator() => site.Bindings.Select(b => new Binding(b)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class Application
    {
        private readonly ApplicationState state;
        internal Application(ApplicationState state) { this.state = state; }

        public string Path { get => state.Path; set => state.Path = value; }
        public string ApplicationPoolName { get => state.ApplicationPoolName; set => state.ApplicationPoolName = value; }
        public VirtualDirectoryCollection VirtualDirectories => new VirtualDirectoryCollection(state);
    }

    public sealed class ApplicationCollection : IEnumerable<Application>
    {
        private readonly SiteState site;
        internal ApplicationCollection(SiteState site) { this.site = site; }

        public int Count => site.Applications.Count;
        public Application this[int index] => new Application(site.Applications[index]);

        public Application this[string path]
        {
            get
            {
                var state = site.Applications.FirstOrDefault(a => a.Path == path);
                return state == null ? null : new Application(state);
            }
        }

        public Application Add(string path, string physicalPath)
        {
            if (site.Applications.Any(a => a.Path == path))
            {
                throw new ArgumentException($"Cannot add duplicate collection entry of type 'application' with unique key attribute 'path' set to '{path}'");
            }
            var state = new ApplicationState { Path = path, ApplicationPoolName = site.ApplicationPoolName };
            state.VirtualDirectories.Add(new VirtualDirectoryState { Path = "/", PhysicalPath = physicalPath });
            site.Applications.Add(state);
            return new Application(state);
        }

        public IEnumerator<Application> GetEnumerator() => site.Applications.Select(a => new Application(a)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class VirtualDirectory
    {
        private readonly VirtualDirectoryState state;
        internal VirtualDirectory(VirtualDirectoryState state) { this.state = state; }

        public string Path { get => state.Path; set => state.Path = value; }
        public string PhysicalPath { get => state.PhysicalPath; set => state.PhysicalPath = value; }
    }

    public sealed class VirtualDirectoryCollection : IEnumerable<VirtualDirectory>
    {
        private readonly ApplicationState application;
        internal VirtualDirectoryCollection(ApplicationState application) { this.application = application; }

        public int Count => application.VirtualDirectories.Count;

        public VirtualDirectory this[string path]
        {
            get
            {
                var state = application.VirtualDirectories.FirstOrDefault(v => v.Path == path);
                return state == null ? null : new VirtualDirectory(state);
            }
        }

        /// <summary>
        /// A path already in the collection is added again here, while IIS throws on a second
        /// virtual directory with the same path.
        /// </summary>
        public VirtualDirectory Add(string path, string physicalPath)
        {
            var state = new VirtualDirectoryState { Path = path, PhysicalPath = physicalPath };
            application.VirtualDirectories.Add(state);
            return new VirtualDirectory(state);
        }

        public IEnumerator<VirtualDirectory> GetEnumerator() => application.VirtualDirectories.Select(v => new VirtualDirectory(v)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class ProcessModel
    {
        private readonly PoolState pool;
        internal ProcessModel(PoolState pool) { this.pool = pool; }

        public bool LoadUserProfile { get => pool.LoadUserProfile; set => pool.LoadUserProfile = value; }
    }

    public sealed class ApplicationPool
    {
        private readonly PoolState pool;
        internal ApplicationPool(PoolState pool) { this.pool = pool; }

        public string Name { get => pool.Name; set => pool.Name = value; }
        public string ManagedRuntimeVersion { get => pool.ManagedRuntimeVersion; set => pool.ManagedRuntimeVersion = value ?? ""; }
        public ProcessModel ProcessModel => new ProcessModel(pool);

        /// <summary>Read from the stored state, so a pool started or stopped elsewhere shows its new state.</summary>
        public ObjectState State => StateStore.Load().Pools.FirstOrDefault(p => p.Name == Name)?.State ?? pool.State;

        public ObjectState Start() => SetState(ObjectState.Started);
        public ObjectState Stop() => SetState(ObjectState.Stopped);

        private ObjectState SetState(ObjectState value)
        {
            pool.State = value;
            StateStore.Update(s =>
            {
                var stored = s.Pools.FirstOrDefault(x => x.Name == Name);
                if (stored != null)
                {
                    stored.State = value;
                }
            });
            return value;
        }
    }

    public sealed class ApplicationPoolCollection : IEnumerable<ApplicationPool>
    {
        private readonly ServerManager manager;
        internal ApplicationPoolCollection(ServerManager manager) { this.manager = manager; }

        public int Count => manager.State.Pools.Count;

        public ApplicationPool this[string name]
        {
            get
            {
                var state = manager.State.Pools.FirstOrDefault(p => p.Name == name);
                return state == null ? null : new ApplicationPool(state);
            }
        }

        public ApplicationPool Add(string name)
        {
            if (manager.State.Pools.Any(p => p.Name == name))
            {
                throw new ArgumentException($"Cannot add duplicate collection entry of type 'add' with unique key attribute 'name' set to '{name}'");
            }
            var state = new PoolState { Name = name };
            manager.State.Pools.Add(state);
            return new ApplicationPool(state);
        }

        public void Remove(ApplicationPool pool)
        {
            manager.State.Pools.RemoveAll(p => p.Name == pool.Name);
        }

        public IEnumerator<ApplicationPool> GetEnumerator() => manager.State.Pools.Select(p => new ApplicationPool(p)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
