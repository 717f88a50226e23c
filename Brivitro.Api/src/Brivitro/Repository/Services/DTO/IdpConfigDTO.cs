/*
 * Holds a display name that is set once through the constructor and is read-only afterwards.
 */
namespace Brivitro.Repository.Services.DTO
{
    public class IdpConfigDTO
    {
        public string DisplayName { get; private set; }
        public IdpConfigDTO(string displayName)
        {
            DisplayName = displayName;
        }
    }
}
