/*
 * Request for assets in a given workflow status. It takes Sieve-style filter, sort and paging
 * strings, plus an object type and status id from the route.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Public.Models.Public.v1.Common.Sieve;

namespace Brivitro.Application.Features.StewardHub.Queries.GetObjectsInWorkflowStatus;

public class GetObjectsInWorkflowStatusRequest : ICustomSieveModel, IAssetInStatusRequest
{
    public string Filters { get; init; }
    public string Sorts { get; init; }
    public int? Page { get; init; }
    public int? PageSize { get; init; }
    
    [FromRoute]
    public string ObjectType { get; init; }
    
    [FromRoute]
    public int StatusId { get; init; }
    
    public string ObjectSubtype { get; init; }
    public bool GetUnassignedOnly { get; init; }
    
    public ICollection<int> UserId { get; init; }
    
    /// <summary>
    /// Resolves the user filter: unassigned-only gives null; otherwise it gives UserId, or an empty
    /// list when UserId is null. For example, UserId {3,5} with GetUnassignedOnly false stays
    /// {3,5}.
    /// </summary>
    public ICollection<int> ValidUserIds => GetUnassignedOnly ? null : UserId ?? new List<int>();
}
