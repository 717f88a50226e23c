/*
 * Makes an independent copy of an object graph by serializing it with BinaryFormatter into an
 * in-memory stream, rewinding the stream to its start and deserializing a new instance, which is
 * cast back to T; every type in the graph must be serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Brivitro.Data.Base.Tools
{
    public static class DataProcessing
    {
        public static T DeepCopy<T>(T objectToCopy)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, objectToCopy);
                stream.Position = 0;
                // Without the rewind on the previous line, Deserialize would start reading at the
                // end of the stream.
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
