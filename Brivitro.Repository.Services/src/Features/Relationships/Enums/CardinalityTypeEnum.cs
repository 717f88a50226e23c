/*
 * Defines the two cardinality values for a relationship side and maps each one to its upper-case
 * name.
 */
using System;

namespace Brivitro.Repository.Services.Features.Relationships.Enums
{
    public static class CardinalityTypeEnum
    {
        public enum CardinalityType
        {
            ONE,
            MANY
        }
        public static string TypetoString(CardinalityType type)
        {
            switch (type)
            {
                case CardinalityType.ONE:
                    return "ONE";
                case CardinalityType.MANY:
                    return "MANY";
            }
            // Reached only for values outside the two members, such as (CardinalityType)5 cast
            // from an integer.
            throw new NotSupportedException($"Type is not supported: {type}.");
        }
    }
}
