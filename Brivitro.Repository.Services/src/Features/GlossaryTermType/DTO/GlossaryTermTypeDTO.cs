/*
 * Glossary term type as returned to callers; ListName pairs display text with a URL-friendly value
 * and can only be set from within this assembly.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.GlossaryTermType.DTO
{
    public class GlossaryTermTypeDTO
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public int? IconId { get; set; }
        public MetadataDTO Metadata { get; set; }
        public ValueNameDTO ListName { get; internal set; }
    }
}
