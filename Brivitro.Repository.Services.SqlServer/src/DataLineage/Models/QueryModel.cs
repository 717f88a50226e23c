/*
 * Record for one lineage query row: an object's id and type, a processor flag, optional process
 * and flow ids, and a source value.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Models;

public record QueryModel : ILink, IObjectType
{
	public int ObjectId { get; set; }
	public string ObjectType { get; set; }
	public bool IsProcessor { get; set; }
	public int? ProcessId { get; set; }
	public int? FlowId { get; set; }
	public string Source { get; set; }
}
