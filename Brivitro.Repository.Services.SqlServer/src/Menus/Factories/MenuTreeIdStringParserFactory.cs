/*
 * Maps a menu tree type to a new parser for that tree's id strings, creating a fresh instance on
 * each call.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Tools;
using System;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Factories;
public static class MenuTreeIdStringParserFactory
{
	public static IIdStringParser Get(MenuTreeType optimizedTreeEnum)
	{
        // Types other than DataDictionary and Reporting throw NotSupportedException.
        return optimizedTreeEnum switch
        {
            MenuTreeType.DataDictionary => new DataDictionaryIdStringParser(),
            MenuTreeType.Reporting => new ReportingIdStringParser(),
            _ => throw new NotSupportedException()
        };
    }
}
