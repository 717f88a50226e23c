/*
 * An MVC action filter that rewrites an action's returned object so that DateTime properties
 * marked with DateTimeUtcAttribute are moved from the database's offset to UTC. After the action
 * runs, OnActionExecuted walks the result value by reflection. Collections are copied into a List
 * of their item type and each item is visited; nested class properties are recursed into; marked
 * dates are adjusted in place by HandleDateTime. Strings, HashSets and dictionaries are not
 * entered, and only writable properties are considered at any level.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using System.Collections.Generic;
using System;
using Brivitro.CommonModels.Attributes;
using System.Reflection;
using Brivitro.Persistence;
using System.Data;

namespace Brivitro.Api.Filters;
public sealed class TransformDateToUtcFilter : IActionFilter
{
    /// <summary>
    /// Supplies the database offset, which is fetched again for every date that gets converted.
    /// </summary>
    private readonly IUnitOfWork unitOfWork;

    public TransformDateToUtcFilter(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    /// <summary>
    /// Nothing is done before the action runs; all the work happens on its result.
    /// </summary>
    public void OnActionExecuting(ActionExecutingContext context)
    {
    }

    public void OnActionExecuted(ActionExecutedContext context)
    {
        // Only ObjectResult values are rewritten, so status-only results pass through untouched.
        var result = context.Result as ObjectResult;
        if (result is null)
        {
            return;
        }
        if (result.Value == null || !IsSupportedType(result.Value.GetType()))
        {
            return;
        }

        // The value is replaced, so a top-level collection comes back as a new List even if the
        // action returned an array or another collection type.
        result.Value = TransformProperties(result.Value);
    }

    private object? TransformProperties(object? obj)
    {
        if (obj == null)
        {
            return obj;
        }

        Type objType = obj.GetType();

        if (IsEnumerableType(objType))
        {
            // Get the item type
            Type? objItemType = objType.GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && 
                    i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?
                .GetGenericArguments()[0];

            // Create a new list of the item type
            Type listType = typeof(List<>).MakeGenericType(objItemType!);
            var newList = (System.Collections.IList)Activator.CreateInstance(listType)!;
            
            foreach (var item in (System.Collections.IEnumerable)obj)
            {
                newList.Add(item);
            }

            // Apply the transformation to the new list
            foreach (var item in newList)
            {
                // Items are the same objects as in the original collection, so their properties
                // change in place and the return value is not needed.
                TransformProperties(item);
            }
            return newList;
        }
        else
        {
            // Handle regular properties
            foreach (var property in objType.GetProperties().Where(p => p.CanWrite))
            {
                // Properties typed as string, HashSet, Dictionary or IDictionary are skipped.
                // Every non-generic type, including arrays, passes this check.
                if (IsSupportedType(property))
                {
                    // Apply the transformation to DateTime? and DateTime properties
                    if (ShouldTransformProperty(property))
                    {
                        // Reached only for DateTime or DateTime? properties that carry the
                        // attribute.
                        HandleDateTime(obj, property);
                    }
                    else if (IsEnumerableType(property))
                    {
                        // Handle collections
                        var nestedObj = HandleCollection(obj, property);
                        // The property is set to the rebuilt collection, which keeps arrays as
                        // arrays and turns other collections into a List when the List fits the property's type.
                        if (nestedObj == null || property.PropertyType.IsInstanceOfType(nestedObj))
                        {
                            property.SetValue(obj, nestedObj);
                        }
                    }
                    else if (property.PropertyType.IsClass && !IsEnumerableType(property))
                    {
                        // Recursively transform properties in nested objects
                        var nestedObj = property.GetValue(obj);
                        // The nested object is changed in place, so the property is not set again.
                        TransformProperties(nestedObj);
                    }
                }
            }
            return obj;
        }
    }

    private void HandleDateTime(object obj, PropertyInfo property)
    {
        var value = property.GetValue(obj);
        // Null and default values are skipped. Default is DateTime.MinValue, and subtracting a
        // positive offset from it would throw.
        if (value == null || (DateTime)value == default)
        {
            return;
        }
        TimeSpan dbOffset = unitOfWork.DatabaseInfoRepository.GetDateTimeOffsetSpan();
        DateTime originalDateTime = (DateTime)value;
        // Example: with a database offset of +02:00, 14:30 becomes 12:30 and is then marked Utc. A
        // negative offset moves the time forward instead.
        DateTime utcDateTime = originalDateTime.AddMinutes(-dbOffset.TotalMinutes);
        utcDateTime = DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc);
        property.SetValue(obj, utcDateTime);
    }

    private object? HandleCollection(object obj, System.Reflection.PropertyInfo property)
    {
        var value = property.GetValue(obj);
        if (value == null)
        {
            return value;
        }

        var valueType = value.GetType();
        Type itemType;

        // Arrays report their element type directly. Other collections are searched for an
        // IEnumerable<T> interface.
        if (valueType.IsArray)
        {
            itemType = valueType.GetElementType()!;
        }
        else
        {
            itemType = valueType.GetInterfaces()
                    .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?
                    .GetGenericArguments()[0] ?? null!;
        }

        // A collection with no generic IEnumerable<T>, such as a non-generic ArrayList, stops the
        // whole filter with this exception.
        if (itemType == null)
        {
            throw new InvalidOperationException("Unable to determine item type.");
        }
        Type listType = typeof(List<>).MakeGenericType(itemType);
        var newList = (System.Collections.IList)Activator.CreateInstance(listType)!;

        foreach (var item in (System.Collections.IEnumerable)value)
        {
            newList.Add(item);
        }

        for (int i = 0; i < newList.Count; i++)
        {
            var item = newList[i];
            // The write-back matters for struct items. The reflection setters change the boxed
            // copy, and this assignment stores that copy in the list.
            TransformProperties(item);
            newList[i] = item;
        }

        if (valueType.IsArray)
        {
            // Arrays are rebuilt with List<T>.ToArray so the result still fits an array-typed
            // property. Other collections stay a List<T>, which the caller assigns only if the
            // property type accepts it.
            var toArrayMethod = listType.GetMethod("ToArray");
            return toArrayMethod!.Invoke(newList, null);
        }
        else
        {
            return newList;
        }
    }

    private static bool IsSupportedType(PropertyInfo property)
    {
        var objType = property.PropertyType;
        return IsSupportedType(objType);
    }

    private static bool IsSupportedType(Type objectType)
    {
        // Exclude String as we want to transform DateTime inside objects only
        if (objectType == typeof(string))
        {
            return false;
        }
        if (!objectType.IsGenericType)
        {
            return true;
        }
        // Exclude sets and dictionaries
        return objectType.GetGenericTypeDefinition() != typeof(HashSet<>)
            && objectType.GetGenericTypeDefinition() != typeof(Dictionary<,>)
            && objectType.GetGenericTypeDefinition() != typeof(IDictionary<,>);
    }

    private static bool IsEnumerableType(PropertyInfo property)
    {
        return IsEnumerableType(property.PropertyType);
    }

    private static bool IsEnumerableType(Type objectType)
    {
        // ExpandoObject implements IEnumerable but is excluded, so it is treated as an object
        // rather than copied into a list.
        if (objectType == typeof(System.Dynamic.ExpandoObject))
        {
            return false;
        }        
        if (objectType.IsArray)
        {
            return true;
        }
        // Include classes that implement IEnumerable
        return typeof(System.Collections.IEnumerable).IsAssignableFrom(objectType);
    }

    private static bool ShouldTransformProperty(PropertyInfo property)
    {
        var attribute = property.GetCustomAttribute<DateTimeUtcAttribute>();
        // Both conditions are required. An attributed property that is not a date is not
        // converted; it is handled as a collection or a class if it fits one of those.
        return attribute != null && IsDateTimeType(property);
    }

    private static bool IsDateTimeType(PropertyInfo property)
    {
        // Nullable DateTime also matches, and HandleDateTime's null check covers its empty case.
        return property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?);
    }
}
