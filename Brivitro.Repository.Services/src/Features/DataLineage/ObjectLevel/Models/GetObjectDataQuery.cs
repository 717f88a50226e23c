/*
 * Holds an object id, class and optional depth for a lineage request, fixed at construction;
 * either direction flag defaults to true when given as null.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;

public class GetObjectDataQuery
{
    public int Id { get; private init; }
    public string ObjectClass { get; private init; }
    public int? Depth { get; private init; }
    public bool GetInflow { get; private init; }
    public bool GetOutflow { get; private init; }

    public GetObjectDataQuery(int id, string objectClass, int? depth, bool? getInflow, bool? getOutflow)
    {
        Id = id;
        ObjectClass = objectClass;
        Depth = depth;
        GetInflow = getInflow??true;
        GetOutflow = getOutflow??true;
    }
}
