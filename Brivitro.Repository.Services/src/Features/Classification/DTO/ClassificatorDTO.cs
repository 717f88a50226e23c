/*
 * Mutable classificator with its title, id and custom fields.
 */
namespace Brivitro.Repository.Services.Features.Classification.DTO
{
    public class ClassificatorDTO
    {
        public string Title { get; set; }
        public int Id { get; set; }
        public IEnumerable<ClassificatorCustomFieldDTO> Fields { get; set; }

        public ClassificatorDTO()
        {
            // Fields starts as an empty array, so enumerating a fresh instance never meets null.
            this.Fields = Array.Empty<ClassificatorCustomFieldDTO>();
        }
    }
}
