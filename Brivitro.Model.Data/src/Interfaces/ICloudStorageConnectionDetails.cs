/*
 * Exposes a host and a path and returns its properties as a string-keyed dictionary. It accepts a
 * URI string through SetFromUri, which returns a bool.
 */
using System.Collections.Generic;

namespace Brivitro.Model.Data.Interfaces
{
    public interface ICloudStorageConnectionDetails
    {
        public string Host { get; }
        public string Path { get; }

        public Dictionary<string, string> GetProperties();
        public bool SetFromUri(string uri);
    }
}
