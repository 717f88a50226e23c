/*
 * One recorded change to a field: the new value, marked for XSS protection, its plain-text form,
 * the product, and who made it when, in UTC.
 */
using Brivitro.CommonModels.Attributes;
using System;

namespace Brivitro.Repository.Services.Features.ChangesHistory.DTO;

public class ChangesHistoryDTO
{
    public int Id { get; set; }
    public string FieldName { get; set; }
    [XSSProtection]
    public string Value { get; set; }
    public string ValuePlain { get; set; }
    public string Product { get; set; }
    [DateTimeUtc]
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
}
