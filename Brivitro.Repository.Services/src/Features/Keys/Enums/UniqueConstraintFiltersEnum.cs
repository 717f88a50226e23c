/*
 * Defines filter values for unique constraints and a check for whether a filter array holds any
 * given value.
 */
using System.Linq;

namespace Brivitro.Repository.Services.Features.Keys.Enums
{
	public static class UniqueConstraintFiltersEnum
	{
		public enum UniqueConstraintFilters
		{
			Text
		}

		public static bool HasAnyItem<T>(this UniqueConstraintFilters[] array, params UniqueConstraintFilters[] items) where T : struct, System.Enum
		{
			// A null array counts as holding nothing.
			if (array == null)
				return false;

			return array.Any(x => items.Any(y => x.Equals(y)));
		}
	}
}
