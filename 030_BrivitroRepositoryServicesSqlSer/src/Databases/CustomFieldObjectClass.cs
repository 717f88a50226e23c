namespace Brivitro.Repository.Services.SqlServer.Features.Databases;

/// <summary>
/// The kinds of object a custom field definition can be shown on; each has its own visibility
/// flag on the definition.
/// </summary>
public enum CustomFieldObjectClass
{
    Database,
    Table,
    Column,
    Procedure,
    Parameter,
    Trigger,
    Key,
    Relation,
    Report,
    Lookup,
    LookupValue,
    Term,
    Domain,
    Area,
    ColumnLineage
}
