/*
 * Minimal lookup value carrying only its id and text, read from the value_id and value columns of
 * the reader's current row, either in the constructor or in a later Initialize call.
 */
using System.Data.Common;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Lookups;

public class LookupValueRawObject : IId, IInitializable
{
    public string Value { get; set; }
    public int Id { get; set; }

    public LookupValueRawObject() { }
    public LookupValueRawObject(DbDataReader data) { this.Initialize(data); }

    public void Initialize(DbDataReader data)
    {
        this.Id = data.Field<int>("value_id");
        this.Value = data.Field<string>("value");
    }
}
