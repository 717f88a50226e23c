using System.Data.Common;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Lookups;

/// <summary>
/// Lookup base object that differs from LookupObjectWithoutDescription by Description column that is needed for Lookup module's Lookup List
/// </summary>
public class LookupObject : LookupObjectWithoutDescription, IDescription, IDefinition
{
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }

    public string Definition => null;

    public LookupObject()
    {
    }

    public LookupObject(DbDataReader data)
    {
        this.Initialize(data);
    }

    /// <summary>
    /// Reads the description columns and then lets the base class read the shared lookup columns.
    /// The query must return both groups.
    /// </summary>
    public override void Initialize(DbDataReader data)
    {
        this.Description = data.Field<string>("description");
        this.DescriptionPlain = data.Field<string>("description_plain");

        base.Initialize(data);
    }
}
