/*
 * Declares an asynchronous fetch of parameter changes for an id, optionally narrowed by a filter,
 * with the results materialized as a List.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface IParameterChangesQueryService
    {
        /// <summary>
        /// Because the filter is an expression tree, a query provider can translate it. When
        /// omitted it defaults to null.
        /// </summary>
        Task<List<ParametersChanges>> GetParameterChanges(int id, Expression<Func<ParametersChanges, bool>> predicate = null);
    }
}
