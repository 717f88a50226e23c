/*
 * Gives each model a GetJson method that serializes the object with DataContractJsonSerializer and
 * decodes the bytes as UTF-8.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ValbeRio.Tools.Export.XmlExportTools.Json.JsonModel
{
    [DataContract(Namespace = "")]
    public abstract class JsonModelBase
    {
        public string GetJson()
        {
            // GetType() picks the runtime type, so subclass members are written too.
            var ser = new DataContractJsonSerializer(GetType());
            using (var stream = new MemoryStream())
            {
                ser.WriteObject(stream, this);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
