/*
 * Pairs an object id with new description text for an update.
 */
namespace Brivitro.Repository.Services.DTO;
public class DescriptionUpdateDTO
{
    public int Id { get; set; }
    public string Description { get; set; }
}
