/*
 * Static helpers that convert between an enum type and its name string.
 */
using System;
using System.Runtime.Serialization;

namespace Brivitro.Repository.Services.Services;

[DataContract]
public abstract class BaseEnumConversions<T>
where T : struct, Enum
{
    /// <summary>
    /// Enum.TryParse here is case-sensitive and also accepts numeric strings; a null or unmatched
    /// value throws ArgumentException.
    /// </summary>
    public static T ToEnum(string value)
    {
        if (Enum.TryParse(value, out T type)) return type;

        throw new ArgumentException($"The value is invalid. Provided value: \"{value}\".");
    }

    public static string ToEnumString(T value)
        => value.ToString();
}
