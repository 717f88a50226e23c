/*
 * Builds the prompt for describing a named object that has a schema, columns and related terms.
 * The prompt has three parts: a system instruction, a user message listing the object's
 * properties, and an opening assistant sentence. GetObjectMessage assembles the user text from
 * small helpers, and each helper returns an empty string when its data is missing, so absent
 * fields leave no trace. The whole user text is JSON-escaped once, after assembly.
 * GetBackupMessage gives a one-line question for when ModelRequest finds too little room for
 * output.
 */
using Brivitro.LLMs.AIAutodocumentation.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    public class BaseInputModel: InputModel
    {
        public string Title { get; private set; }
        public string ObjectType { get; private set; }

        public string Schema { get; private set; }

        public string DisplayObjectType { get; private set; }

        public string Description { get; private set; }

        public List<RelatedTerm> RelatedTerms { get; private set; }
        public List<string> Columns { get; private set; }


        /// <summary>
        /// objectType must not be null, since its lower-case form is computed here. Null lists
        /// become empty lists, so the column and term helpers can iterate them.
        /// </summary>
        public BaseInputModel(string id, string name, string objectType, string description = null, string title = null, string schema = null, List<RelatedTerm> relatedTerms = null, List<string> columns = null): base() 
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
        /// With this constructor ObjectType and Columns stay null, and GetMessage dereferences
        /// both.
        /// </summary>
        public BaseInputModel() : base() { }


        /// <summary>
        /// Returns three comma-separated JSON message objects with no surrounding brackets;
        /// ModelRequest adds the brackets. Inserted values are JSON-escaped so quotes, backslashes
        /// and line breaks in names keep the JSON valid.
        /// </summary>
        public override string GetMessage()
        {
            // The system and assistant templates receive only escaped values. The user message is
            // escaped as a whole after GetObjectMessage joins its parts.
            return  $@"{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.system)}"", ""content"": ""{string.Format(Messages.objectSystemMessage, EscapeJson(ObjectType.ToLower()))}""}}," +
                    $@"{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.user)}"", ""content"": ""{EscapeJson(GetObjectMessage())}""}}," +
                    $@"{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.assistant)}"", ""content"": ""{string.Format(Messages.assistantObjectMessage, EscapeJson(Name), EscapeJson(ObjectType.ToLower()))}""}}";
        }

        public override string GetBackupMessage()
        {
            return $@"{{""role"": ""{AIAutodocumentationRoleEnum.GetRole(AIAutodocumentationRoleEnum.AIAutodocumentationRole.user)}"", ""content"": ""{EscapeJson(GetObjectBackupMessage())}""}}";
        }
        private string GetObjectMessage()
        {
            StringBuilder messageBuilder = new StringBuilder();
            // An existing description switches the request from writing a new overview to
            // expanding it. The description itself is appended last, by GetDescriptionMessage.
            if (string.IsNullOrEmpty(Description))
            {
                messageBuilder.Append($"Please provide an overview description of the following {DisplayObjectType}");
            }
            else
            {
                messageBuilder.Append($"Please expand overview description of {DisplayObjectType}");
            }
            messageBuilder.Append(" Don't describe each column, key or index, they will be described separately. Don't focus on technical aspects as uniqueness, referential integrity, or metadata.");
            messageBuilder.Append($" These are properties of described {DisplayObjectType}.");
            // The parts always come in this order: name, title, schema, columns, related terms,
            // current description. For a "table" with Name "Orders", no title and Schema "sales",
            // the attribute parts read "Name of table: Orders; Schema of table: sales; ".
            messageBuilder.Append(GetAttributeMessage(Name, "Name"));
            messageBuilder.Append(GetAttributeMessage(Title, "Title"));
            messageBuilder.Append(GetAttributeMessage(Schema, "Schema"));
            messageBuilder.Append(GetColumnsMessage());
            messageBuilder.Append(GetRelatedTermsMessage());
            messageBuilder.Append(GetDescriptionMessage());

            return messageBuilder.ToString();
        }

        /// <summary>
        /// ModelRequest sends this instead of the full message when output room is short. It
        /// carries no columns, terms or description.
        /// </summary>
        private string GetObjectBackupMessage()
        {
            return $"What {DisplayObjectType} {Name} can hold;";
        }

        private string GetRelatedTermsMessage()
        {
            if (RelatedTerms == null || !RelatedTerms.Any()) 
            {
                return string.Empty;
            }

            StringBuilder messageBuilder = new StringBuilder();
            // Uses ObjectType as given, not its lower-case display form.
            messageBuilder.Append($"Terms related to {ObjectType} {Name}: ");
            for(int i=0;i<RelatedTerms.Count;i++)
            {
                // Terms are numbered from 1, giving for example "1. Customer; 2. Related term
                // name: ...".
                messageBuilder.Append($"{i + 1}. {RelatedTerms[i].GetTermMessage()}; ");
            }

            return messageBuilder.ToString();
        }

        private string GetAttributeMessage(string atribute, string message)
        {
            if(string.IsNullOrEmpty(atribute))
            {
                return string.Empty;
            }
            return $"{message} of {DisplayObjectType}: {atribute}; ";
        }

        /// <summary>
        /// The description is cleaned of line breaks, quotes and backslashes before insertion, so
        /// it arrives as a single line.
        /// </summary>
        private string GetDescriptionMessage()
        {
            if (string.IsNullOrEmpty(Description))
            {
                return string.Empty;
            }
            Helpers.MessageCleaner cleaner = new Helpers.MessageCleaner();
            return $"Current description of {DisplayObjectType} is : {Helpers.MessageCleaner.CleanDescription(Description)};";
        }

        private string GetColumnsMessage()
        {
            StringBuilder messageBuilder = new StringBuilder();
            // Each column name is followed by ", ", the last one included. Names are not cleaned;
            // they are only escaped later, with the whole message.
            if(Columns.Count > 0)
            {
                messageBuilder.Append($"These are column names stored inside {DisplayObjectType}: ");
                foreach(string column in Columns)
                {
                    messageBuilder.Append($"{column}, ");
                }
            }
            return messageBuilder.ToString();
        }
    }
}
