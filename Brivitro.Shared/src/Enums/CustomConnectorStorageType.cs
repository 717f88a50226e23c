/*
 * Lists the two places a custom connector can be stored, each with a long title for choosers and a
 * short name from a separate switch. GetCustomConnectorStorageTypes turns the ordered title table
 * into a list of models. A new member therefore needs an entry both in that table and in
 * GetCustomConnectorTypeName.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    public static class CustomConnectorStorageTypeEnum
    {
        /// <summary>
        /// OrderedDictionary keeps insertion order, so the list comes out File first and then
        /// Repository. It is non-generic, so its keys are held as object.
        /// </summary>
        private readonly static OrderedDictionary customConnectorStorageTypeDisplayString = new OrderedDictionary()
        {
            [CustomConnectorStorageType.File] = "Local (stored on local disk)",
            [CustomConnectorStorageType.Repository] = "Shared (stored in repository)"
        };

        public enum CustomConnectorStorageType
        {
            File,
            Repository
        }

        public class CustomConnectorStorageTypeModel
        {
            public CustomConnectorStorageType Value { get; }
            public string Title { get; }

            public CustomConnectorStorageTypeModel(CustomConnectorStorageType value, string title)
            {
                Value = value;
                Title = title;
            }
        }

        public static List<CustomConnectorStorageTypeModel> GetCustomConnectorStorageTypes()
        {
            // Casting to DictionaryEntry is needed to enumerate the non-generic dictionary; each
            // key is unboxed back to the enum and each value is cast to string.
            return customConnectorStorageTypeDisplayString.Cast<DictionaryEntry>()
                .Select(x => new CustomConnectorStorageTypeModel((CustomConnectorStorageType)x.Key, (string)x.Value))
                .ToList();
        }

        public static string GetCustomConnectorTypeName(CustomConnectorStorageType type)
        {
            switch (type)
            {
                case CustomConnectorStorageType.File:
                    return "Local";
                case CustomConnectorStorageType.Repository:
                    return "Shared";
                default:
                    return null;
            }
        }
    }
}
