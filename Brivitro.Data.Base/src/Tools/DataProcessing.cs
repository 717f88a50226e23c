/*
 * Copies an object by serializing it to memory with BinaryFormatter and reading it back, so every
 * type in the graph must be marked serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Brivitro.Data.Base.Tools {
    public static class DataProcessing {
        public static T DeepCopy<T>(T objectToCopy) {
            using (var memoryStream = new MemoryStream()) {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, objectToCopy);
                // Rewinds the stream so deserialization reads from the start.
                memoryStream.Position = 0;
                return (T)binaryFormatter.Deserialize(memoryStream);
            }
        }
    }
}
