/*
 * Declares an asynchronous fetch of trigger changes for an id, optionally narrowed by a filter,
 * with the results materialized as a List.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface ITriggerChangesQueryService
    {
        /// <summary>
        /// The filter is an expression tree so a query provider can translate it, and it defaults
        /// to null.
        /// </summary>
        Task<List<TriggersChanges>> GetTriggerChanges(int id, Expression<Func<TriggersChanges, bool>> predicate = null);
    }
}
