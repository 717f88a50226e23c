/*
 * Wraps a single string Value as a model object.
 */
namespace Brivitro.Repository.Services.DTO;

public class StringModelDTO
{
    public string Value { get; set; }
}
