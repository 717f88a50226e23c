// Linked into the host stand-ins (Microsoft.Web.Administration, Microsoft.Dism, System.ServiceProcess.ServiceController):
// where each keeps its state, as XML in <ApplicationData>/BrivitroHostStandIns (or $BRIVITRO_STANDIN_DIR), and the load
// of it. Internal, so each stand-in assembly keeps its own copy (and its own Gate) unseen by its callers.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Brivitro.StandIns
{
    internal static class HostStandInState
    {
        /// <summary>Taken by Load, and by the stand-in around its own writes of its state.</summary>
        internal static readonly object Gate = new object();

        /// <summary>The state file <paramref name="name"/>; the folder is read at each call, as tests set it between runs.</summary>
        internal static string Path(string name)
        {
            var dir = Environment.GetEnvironmentVariable("BRIVITRO_STANDIN_DIR");
            if (string.IsNullOrEmpty(dir))
            {
                dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BrivitroHostStandIns");
            }
            return System.IO.Path.Combine(dir, name);
        }

        /// <summary>The state kept in the file <paramref name="name"/>, or <paramref name="whenMissing"/>'s while there is none.</summary>
        internal static T Load<T>(string name, Func<T> whenMissing)
        {
            lock (Gate)
            {
                var path = Path(name);
                if (!File.Exists(path))
                {
                    return whenMissing();
                }
                using (var stream = File.OpenRead(path))
                {
                    return (T)Serializer<T>.Instance.Deserialize(stream);
                }
            }
        }

        /// <summary>One serializer for each kind of state, for Load and the stand-in's own Save.</summary>
        internal static class Serializer<T>
        {
            internal static readonly XmlSerializer Instance = new XmlSerializer(typeof(T));
        }
    }
}
