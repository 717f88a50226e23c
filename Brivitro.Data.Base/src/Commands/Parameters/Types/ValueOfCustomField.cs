/*
 * Pairs an object's type, id and value with a custom field's string value; both are set once in
 * the constructor, since their setters are private.
 */
using Brivitro.Data.Base.Commands.Results;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ValueOfCustomField
    {
        /// <summary>
        /// Stores both arguments as given, and no property can be changed after construction.
        /// </summary>
        public ValueOfCustomField(ObjectTypeIdValue objectTypeIdValue, string value)
        {
            this.ObjectTypeIdValue = objectTypeIdValue;
            this.Value = value;
        }

        public ObjectTypeIdValue ObjectTypeIdValue { get; private set; }

        public string Value { get; private set; }
    }
}
