/*
 * Holds one value of a lookup, with its text, title, description, mapping target, one-character
 * status, sort position and audit fields, plus custom fields handled by the base class.
 */
using System;
using System.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Lookups;

public class LookupValueObject : CustomFieldsData, IId, ITitle, IDescription
{
    public string Title { get; set; }
    public string Description { get; set; }
    public string Value { get; set; }
    public string MapTo { get; set; }
    public char ValueStatus { get; set; }
    public int Id { get; set; }
    public int LookupId { get; set; }
    public int Sort { get; set; }
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }

    public LookupValueObject()
    {
    }
    /// <summary>
    /// Fills the object at once from the reader's current row; the parameterless constructor leaves
    /// everything at its default until Initialize is called.
    /// </summary>
    public LookupValueObject(DbDataReader data)
    {
        this.Initialize(data);
    }
    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Reads this class's columns first and then hands the same reader to base.Initialize; Id comes
    /// from value_id and ValueStatus from status as a single char.
    /// </summary>
    public override void Initialize(DbDataReader data)
    {
        this.Value = data.Field<string>("lookup_value");
        this.Title = data.Field<string>("title");
        this.Description = data.Field<string>("description");
        this.MapTo = data.Field<string>("map_to");
        this.ValueStatus = data.Field<char>("status");

        this.Id = data.Field<int>("value_id");
        this.LookupId = data.Field<int>("lookup_id");
        this.Sort = data.Field<int>("sort");

        this.CreationDate = data.Field<DateTime>("creation_date");
        this.CreatedBy = data.Field<string>("created_by");
        this.LastModificationDate = data.Field<DateTime>("last_modification_date");
        this.ModifiedBy = data.Field<string>("modified_by");

        base.Initialize(data);
    }
}
