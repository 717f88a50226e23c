/*
 * Adds a table's primary key and then its columns: InsertPrimaryKey yields the constraint entity
 * that InsertUniqueKeyColumn takes as an argument, so the key must be inserted before any of its
 * columns.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.UniqueConstraints;

public interface IUniqueConstraintsRepository
{
    Task<Repository.EntityFrameworkModel.Models.UniqueConstraints> InsertPrimaryKey(int tableId, string pkName, CancellationToken cancellationToken = default);
    Task<UniqueConstraintsColumns> InsertUniqueKeyColumn(int columnId,  Repository.EntityFrameworkModel.Models.UniqueConstraints uniqueConstraint, CancellationToken cancellationToken = default);
}
