/*
 * Names the four glossary term types and converts them to and from upper-case codes, capitalised
 * text, plural menu labels and the general object-type enum. TypeToString is the source of the
 * codes: TypeToTextString reshapes its output, and IsEqualTo compares it with
 * SharedObjectTypeEnum's code for an object type. Null or unknown input gives null, except in
 * TypeToTextString, which needs a defined value.
 */
using System.Linq;

namespace Brivitro.Shared.Enums
{
    public class SharedTermTypeEnum
    {
        public enum TermType { Term, Category, Rule, Policy };

        /// <summary>
        /// Inverse of StringToType for the four members; null or an undefined numeric value returns
        /// null.
        /// </summary>
        public static string TypeToString(TermType? objectType)
        {
            if (objectType.HasValue)
            {
                switch (objectType)
                {
                    case TermType.Term:
                        return "TERM";
                    case TermType.Category:
                        return "CATEGORY";
                    case TermType.Rule:
                        return "RULE";
                    case TermType.Policy:
                        return "POLICY";
                }
            }
            return null;
        }
        /// <summary>
        /// Matching is exact and case-sensitive, so "term" or null returns null.
        /// </summary>
        public static TermType? StringToType(string objectTypeString)
        {
            switch (objectTypeString)
            {
                case "TERM":
                    return TermType.Term;
                case "CATEGORY":
                    return TermType.Category;
                case "RULE":
                    return TermType.Rule;
                case "POLICY":
                    return TermType.Policy;
            }
            return null;
        }
        /// <summary>
        /// Example: Category gives "CATEGORY", then "C" + "ategory" = "Category"; a null or
        /// undefined type makes TypeToString return null, and the LINQ calls then throw.
        /// </summary>
        public static string TypeToTextString(TermType? objectType)
        {
            var typeString = TypeToString(objectType);
            return new string(typeString.Take(1).ToArray()) + new string(typeString.ToLower().Skip(1).ToArray());
        }

        /// <summary>
        /// Plural labels for menus; null or an undefined value returns null.
        /// </summary>
        public static string TypeToStringForMenu(TermType? objectType)
        {
            if (objectType.HasValue)
            {
                switch (objectType)
                {
                    case TermType.Term:
                        return "Terms";
                    case TermType.Category:
                        return "Categories";
                    case TermType.Rule:
                        return "Rules";
                    case TermType.Policy:
                        return "Policies";
                }
            }
            return null;
        }
        public static TermType[] GetTermTypes()
        {
            // Enum.GetValues returns a TermType[] in value order, here Term, Category, Rule,
            // Policy, so the cast succeeds.
            return System.Enum.GetValues(typeof(TermType)) as TermType[];
        }

        /// <summary>
        /// Two nulls count as equal and exactly one null as unequal; otherwise the result is true
        /// only when both enums produce the same code string.
        /// </summary>
        public static bool IsEqualTo(TermType? termType, SharedObjectTypeEnum.ObjectType? objectType)
        {
            if (!termType.HasValue && !objectType.HasValue)
                return true;
            if (!termType.HasValue || !objectType.HasValue)
                return false;
            return TypeToString(termType) == SharedObjectTypeEnum.TypeToString(objectType);
        }

        /// <summary>
        /// Null or an undefined value maps to null; every term type is a glossary entry (ObjectType.Term).
        /// </summary>
        public static SharedObjectTypeEnum.ObjectType? TermTypeToObjectType(TermType? termType)
        {
            if (termType.HasValue)
            {
                switch (termType)
                {
                    case TermType.Term:
                        return SharedObjectTypeEnum.ObjectType.Term;
                    case TermType.Category:
                        return SharedObjectTypeEnum.ObjectType.Term;
                    case TermType.Rule:
                        return SharedObjectTypeEnum.ObjectType.Term;
                    case TermType.Policy:
                        return SharedObjectTypeEnum.ObjectType.Term;
                }
            }

            return null;
        }
    }
}
