/*
 * Converts arrays between enum types by matching member names, optionally adding or stripping a
 * prefix taken from an ObjectsJoins member name. It also tests whether two arrays share members.
 * Values whose names have no counterpart in the target enum are dropped without error. A null
 * array gives null from the converters and false from the tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;

namespace Brivitro.Repository.Services.Tools;

public static class EnumTools
{
    public static TResult[] Convert<TSource, TResult>(this TSource[] array) where TSource : struct, Enum where TResult : struct, Enum
    {
        if (array == null)
            return null;
        var items = new List<TResult>();
        foreach (var item in array)
        {
            // The match is by name, not number, so A.Foo maps to B.Foo; TryParse is case-sensitive
            // here, and an undefined source value has no name and is skipped.
            if (Enum.TryParse(Enum.GetName(typeof(TSource), item), out TResult resultItem))
                items.Add(resultItem);
        }
        return items.ToArray();
    }

    public static TResult[] ConvertForContext<TSource, TResult>(this TSource[] array, ObjectsJoins context)
        where TSource : struct, Enum where TResult : struct, Enum
    {
        if (array == null)
            return null;
        var items = new List<TResult>();
        var contextName = Enum.GetName(typeof(ObjectsJoins), context);
        foreach (var item in array)
        {
            var sourceName = Enum.GetName(typeof(TSource), item);
            // Only names that start with the context name are kept, with the prefix stripped: with
            // context Ctx, source CtxItem becomes target Item.
            if (sourceName.StartsWith(contextName) && Enum.TryParse(String.Join("", sourceName.Skip(contextName.Length).ToArray()), out TResult resultItem))
                items.Add(resultItem);
        }
        return items.ToArray();
    }

    public static TResult[] ChangeContext<TSource, TResult>(TSource[] array, ObjectsJoins context)
        where TSource : struct, Enum where TResult : struct, Enum
    {
        if (array == null)
            return null;
        var items = new List<TResult>();
        var contextName = Enum.GetName(typeof(ObjectsJoins), context);
        foreach (var item in array)
        {
            // This is the reverse of ConvertForContext: the context name is prepended, so source
            // Item becomes target CtxItem.
            var sourceName = contextName + Enum.GetName(typeof(TSource), item);
            if (sourceName.StartsWith(contextName) && Enum.TryParse(sourceName, out TResult resultItem))
                items.Add(resultItem);
        }
        return items.ToArray();
    }
    public static bool HasAnyItemExact<T>(this T[] array, params T[] items)
        where T : struct, Enum
    {
        if (array == null)
            return false;
        // Uses exact value equality only, with no name-prefix matching.
        return array.Any(x => items.Any(y => x.Equals(y)));
    }
    public static bool HasAnyItem<T>(this T[] array, params T[] items)
        where T : struct, Enum
    {
        // A null or empty array on either side returns false.
        if (array == null || array.Length == 0 || items == null || items.Length == 0)
            return false;

        if (array.Any(x => items.Any(y => x.Equals(y))))
            return true;

        // As a fallback, a member also counts when its name starts with an item's name, so
        // TableColumn matches Table.
        var arrayNames = array.Select(x => Enum.GetName(typeof(T), x));
        IEnumerable<string> itemNames = items.Select(x => Enum.GetName(typeof(T), x));
        return arrayNames?.Any(x => itemNames.Any(y => x.StartsWith(y))) == true;
    }
}
