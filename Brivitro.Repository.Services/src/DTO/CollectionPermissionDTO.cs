/*
 * Carries a single flag telling whether documentation editing is permitted.
 */
namespace Brivitro.Repository.Services.DTO;
public class CollectionPermissionDTO
{
    public bool HasDocumentationEdit { get; set; }
}
