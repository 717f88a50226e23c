/*
 * A named term with an optional definition, rendered as one entry in BaseInputModel's
 * related-terms list.
 */
namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    public class RelatedTerm
    {
        public string Name { get; private set; }
        public string Definition { get; private set; }
        
        public RelatedTerm(string name, string definition)
        {
            Name = name;
            Definition = definition;
        }

        public string GetTermMessage()
        {
            // Without a definition only the bare name is returned, so the list shows for example
            // "1. Customer; ".
            if(string.IsNullOrEmpty(Definition))
            {
                return Name;
            }

            Helpers.MessageCleaner cleaner = new Helpers.MessageCleaner();

            // The name is inserted unchanged, while the definition is cleaned of line breaks,
            // quotes and backslashes.
            return $"Related term name: {Name} term definition: {Helpers.MessageCleaner.CleanDescription(Definition)}";
        }
    }
}
