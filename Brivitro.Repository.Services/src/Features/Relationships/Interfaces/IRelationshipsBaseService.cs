/*
 * Extends the object custom fields contract with an asynchronous, cancellable load of column pair
 * rows for a list of relationship ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;

namespace Brivitro.Repository.Services.Features.Relationships.Interfaces;

public interface IRelationshipsBaseService : IObjectCustomFields
{
	Task<List<TablesRelationsColumns>> GetColumnPairs(List<int> relationshipsId, CancellationToken ct = default);
}
