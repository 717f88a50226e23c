/*
 * A named term with an optional definition, rendered as one entry in BaseInputModel's numbered
 * list of related terms.
 */
using Brivitro.OpenAI.Helpers;

namespace Brivitro.OpenAI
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
            // Without a definition only the name is returned; otherwise the definition is passed
            // through MessageCleaner.CleanDescription.
            if (string.IsNullOrEmpty(Definition)) return Name;
            MessageCleaner cleaner = new MessageCleaner();
            return $"Related term name: {Name} term definition: {cleaner.CleanDescription(Definition)}";
        }
    }
}
