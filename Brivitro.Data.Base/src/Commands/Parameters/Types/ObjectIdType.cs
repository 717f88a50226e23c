/*
 * Adds a server timestamp, a SynchronizedBy string and a type string to the ObjectId pair.
 */
using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class ObjectIdType : ObjectId
{
    public DateTime ServerTime { get; set; }
    public string SynchronizedBy { get; set; }
    public string Type { get; set; }
}
