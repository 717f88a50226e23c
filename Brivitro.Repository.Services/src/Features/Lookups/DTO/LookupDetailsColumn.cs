/*
 * Flattens a column entity into plain ids and names for a lookup's column list, taking the table
 * from the column's parent and the class from its database.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Tools;

namespace Brivitro.Repository.Services.Features.Lookups.DTO;

public class LookupDetailsColumn
{
    public int ColumnId { get; private set; }
    public string ColumnName { get; private set; }
    public int TableId { get; private set; }
    public string TableName { get; private set; }
    public ValueNameDTO DatabaseObjectClass { get; private set; }

    /// <summary>
    /// The private setters mean these values are fixed here and cannot change after construction.
    /// </summary>
    public LookupDetailsColumn(Columns entity)
    {
        ColumnId = entity.ColumnId;
        ColumnName = entity.Name;
        TableId = ColumnObjectPicker.GetParent(entity).Id;
        TableName = ColumnObjectPicker.GetParent(entity).Name;
        DatabaseObjectClass = ClassService.GetClass(ColumnObjectPicker.GetDatabase(entity).Class);
    }
}
