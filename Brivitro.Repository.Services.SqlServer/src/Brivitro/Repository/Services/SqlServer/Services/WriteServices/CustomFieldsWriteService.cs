/*
 * Writes one custom field value on an object and keeps the separate value rows of open list and
 * open tag fields in step with it. UpdateCustomField validates the trimmed input against the
 * field's type and stores the value in the field's column slot. Then, for open types only, it
 * loads the object's existing CustomFieldsValues rows and stages adds, updates or removals. Every
 * change stays staged on the context until the single SaveChangesAsync at the end of
 * UpdateCustomField, so the field value and its value rows are saved together.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Services.WriteServices
{
    public class CustomFieldsWriteService : BaseService
    {
        public CustomFieldsWriteService(RepositoryDbContext repositoryContext)
            : base(repositoryContext)
        {
        }

        public async Task<CustomFieldsData> UpdateCustomField(
            CustomFields definition,
            CustomFieldsData customFieldsObject,
            string fieldName,
            string value,
            string objectClass,
            int objectId
        )
        {
            var cfType = CustomFieldTypeEnum.StringToType(definition.Type);

            var parsedValue = GetValue(value);

            ValidateValue(cfType, parsedValue);

            // fieldName maps to a position in the Fields array; the definition decides type and
            // validation, and this index decides where the value is stored.
            var index = CustomFieldsData.GetFieldColumnIndexInArray(fieldName);

            customFieldsObject.Fields[index] = value;

            // Runs after validation, so rejected input stages nothing; for non-open types it
            // returns at once.
            await ModifyOpenListValue(value, objectClass, objectId, definition.CustomFieldId, cfType);

            await RepositoryContext.SaveChangesAsync();

            return customFieldsObject;
        }

        private async Task ModifyOpenListValue(string value, string objectClass, int objectId, int cfId, CustomFieldTypeEnum.CustomFieldType cfType)
        {
            if (!CustomFieldTypeEnum.IsOpenDefinitionType(cfType))
            {
                return;
            }

            // Loads the tracked rows already stored for this object and field, so later removals
            // and updates act on them.
            var customFieldValues = await RepositoryContext.CustomFieldsValues
                .Where(GetFilterPredicate(objectId, objectClass, cfId))
                .ToListAsync();

            switch (cfType)
            {
                case CustomFieldTypeEnum.CustomFieldType.TagsOpen:
                    await SetTagsOpenCFValues(customFieldValues, value, objectClass, objectId, cfId);
                    break;
                case CustomFieldTypeEnum.CustomFieldType.ListOpen:
                    // An open list holds a single value, so only the first loaded row is
                    // considered.
                    var customFieldValue = customFieldValues.FirstOrDefault();
                    await SetListOpenCFValue(customFieldValue, value, objectClass, objectId, cfId);
                    break;
            }
        }

        private static System.Linq.Expressions.Expression<Func<CustomFieldsValues, bool>> GetFilterPredicate(int objectId, string objectClass, int cfId)
        {
            // Some object classes also match rows stored under related type names; for example,
            // "GLOSSARY" with object 7 and field 3 matches rows of type GLOSSARY or DATABASE. Any
            // other class matches its own name exactly. New rows from AddCFValues take objectClass
            // itself as ObjectType.
            return objectClass switch
            {
                "ENTRY" => x => x.ObjectId == objectId && (x.ObjectType.Equals("ENTRY") || x.ObjectType.Equals("GLOSSARY_ENTRY") || x.ObjectType.Equals("TERM")) && x.CustomFieldId == cfId,
                "GLOSSARY" => x => x.ObjectId == objectId && (x.ObjectType.Equals("GLOSSARY") || x.ObjectType.Equals("DATABASE")) && x.CustomFieldId == cfId,
                "REPORTING" => x => x.ObjectId == objectId && (x.ObjectType.Equals("REPORTING") || x.ObjectType.Equals("DATABASE")) && x.CustomFieldId == cfId,
                "CONSTRAINT" => x => x.ObjectId == objectId && (x.ObjectType.Equals("CONSTRAINT") || x.ObjectType.Equals("KEY")) && x.CustomFieldId == cfId,
                _ => x => x.ObjectId == objectId && x.ObjectType.Equals(objectClass) && x.CustomFieldId == cfId
            };
        }

        private static string GetValue(string value)
        {
            // Null becomes an empty string, which ValidateValue accepts without checks.
            return value?.TrimEnd().TrimStart() ?? string.Empty;
        }

        private static void ValidateValue(CustomFieldTypeEnum.CustomFieldType customFieldType, string value)
        {
            // Empty or whitespace values clear the field, so they pass for every type.
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            BrivitroFormErrorsException exception = new();

            if (customFieldType == CustomFieldTypeEnum.CustomFieldType.Integer)
            {
                // Allows an optional minus sign followed by digits only: "-42" passes, while
                // "4.2", "+3" and "1 000" fail.
                exception.AddWhenFalse(
                    "value",
                    "This field must be a number.",
                    () => Regex.IsMatch(value, @"^-?\d+$")
                );
            }
            else if (CustomFieldTypeEnum.IsOpenDefinitionType(customFieldType))
            {
                // Each comma-separated part is trimmed and checked against
                // MAX_OPEN_LIST_VALUE_LENGTH; one overlong part is enough to add the error.
                bool firstIsTooLong = value.Split(",").Any(x => x.Trim().Length > DictionaryValues.MAX_OPEN_LIST_VALUE_LENGTH);
                if (firstIsTooLong)
                {
                    exception.Add("open_list_value", "Each value has to be lesser than 100 characters.");
                }
            }

            // Throws once with all collected errors, or does nothing when none were added.
            exception.ThrowIfHasErrors();
        }

        private async Task SetTagsOpenCFValues(List<CustomFieldsValues> customFieldValues, string value, string objectClass, int objectId, int definitionId)
        {
            // Compares the input with the stored rows: with rows "a" and "b" and value "b, c,",
            // the parts are [b, c], so "a" is removed, "c" is added and "b" stays untouched.
            // Repeated parts are not merged, so "c, c" with no stored "c" adds two rows.
            List<string> values = value?.Split(",").Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x)).ToList() ?? new List<string>();

            IEnumerable<CustomFieldsValues> toDelete = customFieldValues.Where(x => !values.Contains(x.Value));
            RemoveCFValues(toDelete);

            List<string> toAdd = values.Where(x => !customFieldValues.Any(cf => cf.Value == x)).ToList();
            await AddCFValues(toAdd, objectClass, objectId, definitionId);
        }

        private async Task SetListOpenCFValue(
            CustomFieldsValues customFieldValue,
            string value,
            string objectClass,
            int objectId,
            int definitionId
        )
        {
            // With no stored row and nothing to set, there is nothing to change. With no stored
            // row, a non-empty value becomes a new row; otherwise the existing row is updated or
            // removed.
            if (customFieldValue == null && string.IsNullOrEmpty(value))
            {
                return;
            }

            if (customFieldValue == null)
            {
                await AddCFValues(new List<string>(1) { value }, objectClass, objectId, definitionId);

                return;
            }

            UpdateCFValue(customFieldValue, value);
        }

        private void UpdateCFValue(CustomFieldsValues dbValue, string valueToSet)
        {
            // An empty value deletes the row instead of storing an empty string.
            if (string.IsNullOrEmpty(valueToSet))
            {
                RemoveCFValues([dbValue]);

                return;
            }

            dbValue.Value = valueToSet;
        }

        private void RemoveCFValues(IEnumerable<CustomFieldsValues> values)
        {
            // Only marks the rows for deletion; the delete reaches the database with the caller's
            // SaveChangesAsync.
            RepositoryContext.CustomFieldsValues.RemoveRange(values);
        }

        private async Task AddCFValues(IList<string> values, string objectClass, int objectId, int definitionId)
        {
            // The projection is lazy and is enumerated by AddRangeAsync, which starts tracking one
            // new row per string.
            var toAdd = values.Select(x => new CustomFieldsValues()
            {
                CustomFieldId = definitionId,
                ObjectId = objectId,
                ObjectType = objectClass,
                Value = x
            });

            await RepositoryContext.CustomFieldsValues.AddRangeAsync(toAdd);
        }
    }
}
