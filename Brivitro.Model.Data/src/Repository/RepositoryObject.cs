using System.Data.Common;
using System.Diagnostics;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Repository;

/// <summary>
/// The debugger label shows an empty part when Update or Release is null.
/// </summary>
[DebuggerDisplay("{Version}.{Update}.{Release}")]
public class RepositoryObject : IInitializable
{
    public int Version { get; set; }
    public int? Update { get; set; }
    public int? Release { get; set; }

    public RepositoryObject()
    {
    }

    public RepositoryObject(DbDataReader data)
    {
        this.Initialize(data);
    }

    public virtual void Initialize(DbDataReader data)
    {
        this.Version = data.Field<int>("version");
        this.Update = data.Field<int?>("update");
        // Release is read leniently, so a result set without a "release" column still loads.
        this.Release = data.FieldOrDefault<int?>("release");
    }
}
