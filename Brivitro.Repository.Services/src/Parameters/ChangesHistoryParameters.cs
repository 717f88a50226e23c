/*
 * Query input for a changes-history lookup: the target object and field, plus Sieve filtering,
 * sorting and paging options.
 */
using Sieve.Models;

namespace Brivitro.Repository.Services.Parameters;

public class ChangesHistoryParameters
{
    public string ObjectType { get; set; }
    public string FieldName { get; set; }
    public int ObjectId { get; set; }
    public bool IsPlainDescription { get; set; }
    public SieveModel SieveModel { get; set; }
}
