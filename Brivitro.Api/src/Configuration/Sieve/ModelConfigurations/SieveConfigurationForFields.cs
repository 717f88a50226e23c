using System;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations;

/// <summary>
/// The custom-field columns shared by every object with custom fields: Field1..Field100 can be filtered as
/// "field1".."field100". Sorting on them goes through the custom sorts of the same names
/// (SieveCustomSortFieldMethods), which put empty values last. A model without a FieldN property gets no mapping for it.
/// </summary>
public static class SieveConfigurationForFields
{
    public static void Configure<T>(SievePropertyMapper mapper)
    {
        for (int number = 1; number <= CustomFieldsData.FieldsCount; number++)
        {
            if (typeof(T).GetProperty("Field" + number) == null)
            {
                continue;
            }

            var parameter = Expression.Parameter(typeof(T), "data");
            var field = Expression.Lambda<Func<T, object>>(Expression.Property(parameter, "Field" + number), parameter);
            mapper.Property(field).CanFilter().HasName("field" + number);
        }
    }
}
