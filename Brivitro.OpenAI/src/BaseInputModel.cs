/*
 * Turns an object's metadata into the English prompt text sent to the model, and also into a
 * shorter backup prompt. The constructor sets every property once and derives the lowercased
 * DisplayObjectType that the helpers embed. GetObjectMessage joins a fixed instruction with the
 * output of GetAttributeMessage, GetColumnsMessage, GetRelatedTermsMessage and
 * GetDescriptionMessage. Each of those helpers returns an empty string when its data is missing,
 * so absent parts simply drop out of the prompt.
 */
using Brivitro.OpenAI.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.OpenAI
{
    public class BaseInputModel
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Title { get; private set; }
        public string ObjectType { get; private set; }
        public string Schema { get; private set; }
        public string DisplayObjectType { get; private set; }
        public string Description { get; private set; }
        public List<RelatedTerm> RelatedTerms { get; private set; }
        public List<string> Columns { get; private set; }

        /// <summary>
        /// Null lists are replaced by empty ones so the helpers can count and loop over them.
        /// objectType is lowercased here, so it must not be null; for example, "Table" becomes
        /// DisplayObjectType "table".
        /// </summary>
        public BaseInputModel(string id, string name, string objectType, string description = null, string title = null, string schema = null, List<RelatedTerm> relatedTerms = null, List<string> columns = null)
        {
            Id = id;
            Name = name;
            ObjectType = objectType;
            Description = description;
            Title = title;
            Schema = schema;
            RelatedTerms = relatedTerms ?? new List<RelatedTerm>();
            DisplayObjectType = objectType.ToLower();
            Columns = columns ?? new List<string>();
        }

        /// <summary>
        /// Leaves every property null, RelatedTerms and Columns included.
        /// </summary>
        public BaseInputModel() { }

        /// <summary>
        /// Builds the prompt in a fixed order: request sentence, instructions, Name, Title, Schema,
        /// columns, related terms, current description. For Name "Orders", ObjectType "Table" and
        /// nothing else set, the attribute part is "Name of table: Orders; " and the later helpers
        /// add nothing. Virtual so a derived type can supply its own prompt.
        /// </summary>
        public virtual string GetObjectMessage()
        {
            StringBuilder message = new StringBuilder();

            // With no existing description the model is asked for a fresh overview; otherwise it
            // is asked to expand the text that GetDescriptionMessage appends at the end.
            if (string.IsNullOrEmpty(Description))
            {
                message.Append($"Please provide an overview description of the following {DisplayObjectType}");
            }
            else
            {
                message.Append($"Please expand overview description of {DisplayObjectType}");
            }

            message.Append(" Don't describe each column, key or index, they will be described separately. Don't focus on technical aspects as uniqueness, referential integrity, or metadata.");
            message.Append($" These are properties of described {DisplayObjectType}.");
            message.Append(GetAttributeMessage(Name, "Name"));
            message.Append(GetAttributeMessage(Title, "Title"));
            message.Append(GetAttributeMessage(Schema, "Schema"));
            message.Append(GetColumnsMessage());
            message.Append(GetRelatedTermsMessage());
            message.Append(GetDescriptionMessage());
            return message.ToString();
        }

        /// <summary>
        /// Short fallback prompt with only type and name, e.g. "What table Orders can hold;".
        /// </summary>
        public virtual string GetObjectBackupMessage()
        {
            return $"What {DisplayObjectType} {Name} can hold;";
        }

        public string GetRelatedTermsMessage()
        {
            // Checks for null as well as empty because the parameterless constructor leaves the
            // list null.
            if (RelatedTerms == null || !RelatedTerms.Any()) return string.Empty;
            StringBuilder message = new StringBuilder();
            message.Append($"Terms related to {ObjectType} {Name}: ");
            for (int i = 0; i < RelatedTerms.Count; i++)
            {
                // Terms are numbered from 1 and each ends with "; ", e.g. "1. Revenue; 2.
                // Customer; " for two terms without definitions. The heading uses ObjectType as
                // given, not the lowercased DisplayObjectType.
                message.Append($"{i + 1}. {RelatedTerms[i].GetTermMessage()}; ");
            }
            return message.ToString();
        }

        /// <summary>
        /// Returns "&lt;message&gt; of &lt;type&gt;: &lt;atribute&gt;; ", or an empty string when
        /// the value is null or empty, so optional attributes vanish from the prompt.
        /// </summary>
        public string GetAttributeMessage(string atribute, string message)
        {
            if (string.IsNullOrEmpty(atribute)) return string.Empty;
            return $"{message} of {DisplayObjectType}: {atribute}; ";
        }

        public string GetDescriptionMessage()
        {
            // Existing description text is passed through MessageCleaner.CleanDescription before
            // being quoted.
            if (string.IsNullOrEmpty(Description)) return string.Empty;

            MessageCleaner cleaner = new MessageCleaner();
            return $"Current description of {DisplayObjectType} is : {cleaner.CleanDescription(Description)};";
        }

        public string GetColumnsMessage()
        {
            StringBuilder message = new StringBuilder();
            // No columns adds nothing; otherwise names are joined with ", " including a trailing
            // one, e.g. "...inside table: Id, Total, ".
            if (Columns.Count <= 0) return string.Empty;
            message.Append($"These are column names stored inside {DisplayObjectType}: ");
            foreach (string column in Columns)
            {
                message.Append($"{column}, ");
            }
            return message.ToString();
        }
    }
}
