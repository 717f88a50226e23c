/*
 * Custom exception that the manifest and catalog readers throw in place of the file I/O and JSON
 * parse errors they catch, keeping the original as the inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace Brivitro.DBTConnector
{
    [Serializable]
    public class DBTException : Exception
    {
        public DBTException()
        {
        }

        public DBTException(string message)
            :base(message)
        {

        }

        public DBTException(string message, Exception innerException)
            :base(message, innerException)
        {
        }

        protected DBTException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
