/*
 * Result of ClassificatorsService.GetClassificator: title, description, and the value
 * distributions of the type and classification custom fields.
 */
namespace Brivitro.Repository.Services.Features.Classification.DTO
{
    public class PolicyDTO
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public IEnumerable<ClassificationClassificatorValueDTO> TypeValues { get; set; }
        public IEnumerable<ClassificationClassificatorValueDTO> ClassificationValues { get; set; }

        public PolicyDTO()
        {
            // Both lists start empty rather than null for readers of a default-constructed
            // instance.
            this.TypeValues = Array.Empty<ClassificationClassificatorValueDTO>();
            this.ClassificationValues = Array.Empty<ClassificationClassificatorValueDTO>();
        }
    }
}
