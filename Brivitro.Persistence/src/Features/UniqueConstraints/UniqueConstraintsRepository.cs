/*
 * Stages unique-constraint rows and their column links in the Entity Framework context without
 * saving them. InsertPrimaryKey builds an active, enabled primary-key constraint for a table.
 * InsertUniqueKeyColumn ties a column id to a constraint object. The tracked entities they return
 * are written only when the shared context saves changes.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.UniqueConstraints;

using Brivitro.Repository.EntityFrameworkModel.Models;

internal class UniqueConstraintsRepository : IUniqueConstraintsRepository
{
    /// <summary>
    /// Short status string for the Actual state, computed once for the type and stamped on every
    /// new constraint.
    /// </summary>
    public static string actualStatus = ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual);
    private readonly CustomRepositoryContext _customRepositoryContext;
    
    public UniqueConstraintsRepository(CustomRepositoryContext customRepositoryContext)
    {
        _customRepositoryContext = customRepositoryContext;
    }
    
    public async Task<UniqueConstraints> InsertPrimaryKey(int tableId, string pkName, CancellationToken cancellationToken = default)
    {
        UniqueConstraints pk = new UniqueConstraints
        {
            TableId = tableId,
            Source = null,
            Name = pkName,
            Description = null,
            PrimaryKey = true,
            Status = actualStatus,
            Disabled = false,
            SourceId = null,
            TempSyncStatus = false,
            UpdateId = null
        }; 
        
        // AddAsync only starts tracking the entity as Added and writes nothing, so the returned
        // entity may not yet hold its database key.
        return (await _customRepositoryContext.UniqueConstraints.AddAsync(pk, cancellationToken)).Entity;
    }
    
    public async Task<UniqueConstraintsColumns> InsertUniqueKeyColumn(int columnId, UniqueConstraints uniqueConstraint, CancellationToken cancellationToken = default)
    {
        // Setting the navigation rather than a constraint id lets a constraint that is still
        // unsaved be linked; EF fills the foreign key when both are saved.
        UniqueConstraintsColumns uniqueConstraintColumn = new UniqueConstraintsColumns
        {
            UniqueConstraint = uniqueConstraint,
            ColumnId = columnId
        };

        return (await _customRepositoryContext.UniqueConstraintsColumns.AddAsync(uniqueConstraintColumn, cancellationToken)).Entity;
    }
}
