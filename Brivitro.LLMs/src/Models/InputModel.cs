/*
 * Base type for prompt sources. Each subclass supplies a full message set and a shorter backup
 * message, and all share Id, Name and the JSON escaping used when values go into message strings.
 */
using System.Text;

namespace Brivitro.LLMs.AIAutodocumentation.Models
{
    public abstract class InputModel: IInputModel
    {
        public string Id { get; protected set; }
        public string Name { get; protected set; }

        protected InputModel() { }
        public abstract string GetMessage();
        public abstract string GetBackupMessage();

        /// <summary>
        /// Escapes a value for use inside a JSON string literal of a prompt message.
        /// </summary>
        internal static string EscapeJson(string value)
        {
            // Null comes back as null, which prints as nothing inside an interpolated string, so a
            // missing value yields an empty JSON string.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder builder = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            return builder.ToString();
        }
    }
}
