/*
 * Extends BaseObjectDTO with an IsImportant flag. Its implicit parameterless constructor lets
 * BaseObjectDTOBuilder fill it.
 */
namespace Brivitro.Repository.Services.DTO;
public class LinkedDataObjectDTO : BaseObjectDTO
{
    public bool IsImportant { get; set; }
}
