/*
 * Declares an asynchronous fetch of column changes for an id, optionally narrowed by a filter,
 * with the results materialized as a List.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface IColumnChangesQueryService
    {
        /// <summary>
        /// The predicate is an expression tree rather than a delegate, so a LINQ provider can
        /// translate it. It defaults to null when omitted.
        /// </summary>
        Task<List<ColumnsChanges>> GetColumnChanges(int id, Expression<Func<ColumnsChanges, bool>> predicate = null);
    }
}
