/*
 * Writes the column links of a key: it adds links numbered in input order and removes links whose
 * columns an update no longer lists.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Keys.Services;

public class UniqueConstraintColumnsWriteService(RepositoryDbContext repositoryContext) : BaseService(repositoryContext)
{
    /// <summary>
    /// Positions start at 0 and follow enumeration order, so columns [7, 3] get positions 0 and 1.
    /// Links are only added to the context, so the caller must save. key.UniqueConstraintId must
    /// already be set when this runs.
    /// </summary>
    public void AddNewConstraintColumns(IEnumerable<KeyColumnWriteDTO> columns, UniqueConstraints key)
    {
        int position = 0;
        foreach (KeyColumnWriteDTO column in columns)
        {
            UniqueConstraintsColumns uniqueConstraintsColumn = new()
            {
                OrdinalPosition = position++,
                Status = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual),
                UniqueConstraintId = key.UniqueConstraintId,
                ColumnId = column.ColumnId
            };
            RepositoryContext.UniqueConstraintsColumns.Add(uniqueConstraintsColumn);
        }
    }

    /// <summary>
    /// Removes from the key's navigation collection each link whose ColumnId is absent from
    /// model.Columns. Columns that are new in the model are not added here.
    /// </summary>
    public void RemoveColumns(KeyUpdateDTO model, UniqueConstraints key)
    {
        // The matches are copied with ToList so the collection is not modified while it is still
        // being enumerated.
        var columnsToRemove = key.UniqueConstraintsColumns
            .Where(x => !model.Columns.Any(y => y.ColumnId == x.ColumnId))
            .ToList();

        foreach (var column in columnsToRemove)
        {
            key.UniqueConstraintsColumns.Remove(column);
        }
    }
}
