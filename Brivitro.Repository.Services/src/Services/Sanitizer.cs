/*
 * Strips unsafe HTML from string properties marked with XSSProtection by walking objects through
 * reflection. Null and strings pass through, and single objects are changed in place. Enumerables
 * come back as a new List of their element type after each item is processed, and the walk
 * recurses into writable reference-typed properties, so nested objects and collections are reached
 * as well.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.Repository.Services.Interfaces;
using Ganss.Xss;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Brivitro.Repository.Services.Services;

public class Sanitizer : ISanitizer
{
    private readonly HtmlSanitizer sanitizer;

    public Sanitizer()
    {
        sanitizer = new HtmlSanitizer();
        // On top of the library defaults, data URIs and data-* attributes are allowed.
        sanitizer.AllowedSchemes.Add("data");
        sanitizer.AllowDataAttributes = true;
    }

    public object SanitizeObject(object target)
    {
        if (target == null || target is string)
        {
            return target;
        }

        if (!(target is IEnumerable enumerable))
        {
            IterateObjectPropertiesToSanitize(target);
            return target;
        }

        // The element type comes from the IEnumerable<T> interface; for example, an array of Foo
        // is returned as a List<Foo> holding the same, now sanitized, items.
        var type = target.GetType()
            .GetInterfaces()
            .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            ?.GetGenericArguments()[0];

        var targetList = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));

        foreach (var item in enumerable)
        {
            SanitizeObject(item);
            targetList.Add(item);
        }
        return targetList;
    }

    private void IterateObjectPropertiesToSanitize<T>(T target)
    {
        // Only writable properties are visited, so read-only properties and anything reachable
        // only through them stay untouched.
        var properties = target.GetType().GetProperties().Where(p => p.CanWrite);

        foreach (var property in properties)
        {
            var attribute = property.GetCustomAttribute<XSSProtectionAttribute>();
            if (attribute is not null
                && property.PropertyType == typeof(string))
            {
                var value = property.GetValue(target)?.ToString();

                if (!string.IsNullOrEmpty(value))
                {
                    SanitizeObjectProperty(target, property);
                    continue;
                }
            }
            // Marked strings that are null or empty fall through to here. Strings are excluded, so
            // they are never walked as character sequences.
            if (!property.PropertyType.IsValueType && property.PropertyType != typeof(string))
            {
                SanitizeObject(property.GetValue(target, null));
            }
        }
    }

    private void SanitizeObjectProperty<T>(T target, PropertyInfo property)
    {
        var value = property.GetValue(target, null);
        var sanitized = this.sanitizer.Sanitize((string)value);
        property.SetValue(target, sanitized, null);
    }
}
