/*
 * Turns an entity's unique-constraint column links into column DTOs, but only when the join flags
 * ask for columns. When they don't, the result is null rather than an empty sequence.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.KeysJoinsEnum;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.JoinMethods;

public class ColumnsJoinMethod
{
    public IEnumerable<ColumnDTO> JoinColumns(
        ICollection<UniqueConstraintsColumns> uniqueConstraintsColumns,
        KeysJoins[] join = null)
    {
        if (!EnumTools.HasAnyItem(join, KeysJoins.Columns))
            return null;

        // The Select is lazy, so each DTO is built only when the result is enumerated, and the
        // source collection must still be loaded at that time.
        return
            uniqueConstraintsColumns
            .Select(uniqueConstraintsColumn => new ColumnDTOBuilder()
                .SetBaseData(uniqueConstraintsColumn.Column)
                .SetParentAsset(uniqueConstraintsColumn.Column, null)
                .Build());
    }
}
