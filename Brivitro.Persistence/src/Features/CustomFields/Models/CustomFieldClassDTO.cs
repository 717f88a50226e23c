/*
 * Holds a custom field class's id, code, name and sort order.
 */
namespace Brivitro.Persistence.Features.CustomFields.Models;

public class CustomFieldClassDTO
{
    public int Id { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public int Sort { get; set; }
}
