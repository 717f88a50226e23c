/*
 * Adds a type display name and a description to SimpleAssetDTO.
 */
namespace Brivitro.Persistence.Common.Models
{
    public class DetailedAssetDTO : SimpleAssetDTO
    {
        public string TypeDisplayName { get; init; }
        public string Description { get; set; }
    }
}
