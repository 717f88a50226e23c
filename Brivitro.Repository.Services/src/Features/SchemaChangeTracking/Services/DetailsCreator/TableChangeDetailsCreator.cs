/*
 * Lists the changed attributes of a table: schema, name, object type, subtype and definition. Each
 * pair goes through the shared string comparison, which leaves out unchanged values. A null change
 * record yields no rows.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.DetailsCreator;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.DetailsCreator;

public class TableChangeDetailsCreator : BaseChangeDetailsCreator, IObjectChangeDetailsCreator
{
    public const string schema = "Schema";
    public const string name = "Name";
    public readonly TablesChanges tablesChanges;

    public TableChangeDetailsCreator(TablesChanges tablesChanges)
    {
        this.tablesChanges = tablesChanges;
        // The operation is copied so that the base class can swap the two values for a deleted
        // table.
        this.operation = this.tablesChanges?.Operation;
    }

    protected override IEnumerable<ChangeDetailsRowDTO> CreateDetails()
    {
        List<ChangeDetailsRowDTO> result = new List<ChangeDetailsRowDTO>();

        if (tablesChanges == null)
        {
            return result;
        }

        // Comparison is exact and case-sensitive, so a schema changed only in letter case still
        // produces a row.
        result.Add(GetAttributeDetails(schema, tablesChanges.BeforeSchema, tablesChanges.Schema));
        result.Add(GetAttributeDetails(name, tablesChanges.BeforeName, tablesChanges.Name));
        result.Add(GetAttributeDetails(objectType, tablesChanges.BeforeObjectType, tablesChanges.ObjectType));
        result.Add(GetAttributeDetails(subtype, tablesChanges.BeforeSubtype, tablesChanges.Subtype));
        result.Add(GetAttributeDetails(definition, tablesChanges.BeforeDefinition, tablesChanges.Definition));

        return result;
    }
}
