/*
 * Looks up the settings of a classificator's custom fields by slot number, searching only fields
 * whose IsUsed is true.
 */
using Brivitro.Model.Data.Classificator;
using Brivitro.Model.Enums;
using System.Linq;

namespace Brivitro.Model.Data.Classificator
{
    public static class IClassificatorModelExtensions
    {
        /// <summary>
        /// Returns the lowest slot from 1 to NUMBER_OF_CLASSIFICATION_FIELDS that has no used
        /// field. For example, used numbers 1, 2 and 4 give 3, and all five used give 0. If
        /// UsedFields is null, null == false is false, so the loop never returns early and the
        /// result is 0.
        /// </summary>
        public static int GetFirstNotUsedFieldNumber(this IClassificatorModel classificatorModel)
        {
            for (int i = 1; i <= Classification.NUMBER_OF_CLASSIFICATION_FIELDS; ++i)
                if (classificatorModel.UsedFields?.Any(x => x.Number == i) == false)
                    return i;
            return 0;
        }
        /// <summary>
        /// Null when no used field has this number; GetFieldDefinition and GetFieldClassId below
        /// use the same lookup.
        /// </summary>
        public static string GetFieldName(this IClassificatorModel classificatorModel, int number)
            => classificatorModel.UsedFields?.Where(x => x.Number == number)?.FirstOrDefault()?.Title;
        public static string GetFieldDefinition(this IClassificatorModel classificatorModel, int number)
            => classificatorModel.UsedFields?.Where(x => x.Number == number)?.FirstOrDefault()?.GetDefinition();
        public static int? GetFieldClassId(this IClassificatorModel classificatorModel, int number)
            => classificatorModel.UsedFields?.Where(x => x.Number == number)?.FirstOrDefault()?.CustomFieldClassId;

        /// <summary>
        /// A missing field gives null, while a ProfilingDisabledType other than Distribution or
        /// Values gives an empty string.
        /// </summary>
        public static string GetFieldProfilingDisabled(this IClassificatorModel classificatorModel, int number, ProfilingDisabledType profilingDisabledType )
        {
            switch (profilingDisabledType)
            {
                case ProfilingDisabledType.Distribution:
                    return classificatorModel.UsedFields?.Where(x => x.Number == number)?.FirstOrDefault()?.ProfilingDistributionDisabled;
                case ProfilingDisabledType.Values:
                    return classificatorModel.UsedFields?.Where(x => x.Number == number)?.FirstOrDefault()?.ProfilingValuesDisabled;
                default:
                    return string.Empty;
            }            
        }
    }
}
