/*
 * Sets up the base id parser for reporting trees: it recognises the folder identifiers of
 * reporting object types plus the REPORTING prefix, with duplicates removed by Union.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using System.Linq;
using Brivitro.Application.Common.ObjectTypesSupport;

namespace Brivitro.Repository.Services.Features.Menus.Tools;
public class ReportingIdStringParser : BaseIdStringParser, IIdStringParser
{
    public ReportingIdStringParser() : base()
    {
        objectIdentifiers = ObjectTypeHandler.GetDynamicTreeSupportObjectTypesByDatabaseClass(MenuTreeType.Reporting).Select(x => x.FolderIdentifier).Union(new[] { StringIDPrefixes.ReportingsIdentifier }).ToList();
    }
}
