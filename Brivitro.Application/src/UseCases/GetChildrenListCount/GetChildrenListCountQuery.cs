using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;
using Sieve.Models;

namespace Brivitro.Application.UseCases.GetChildrenListCount
{
    /// <summary>
    /// The Sieve base carries the caller's filters, sorts and paging, and the route supplies which
    /// object's children are counted.
    /// </summary>
    public class GetChildrenListCountQuery : SieveModel, IQueryRequest<int>
    {
        /// <summary>
        ///     <para>One of:</para>
        ///     <para>
        ///         <b>Table Column Parameter Trigger View ViewColumn Procedure Function Stage StageColumn StageParameter ReportQuery DataSource Schema Database
        ///             Server Repository Metadata_group</b>
        ///     </para>
        /// </summary>
        [FromRoute]
        public string ObjectType { get; init; }

        /// <summary>
        /// Taken from the route together with ObjectType; the pair names the parent whose children
        /// are counted.
        /// </summary>
        [FromRoute]
        public int ObjectId { get; init; }
    }
}
