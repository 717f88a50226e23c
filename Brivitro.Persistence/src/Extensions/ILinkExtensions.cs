/*
 * Extension methods that filter link lists by object type. Each link's ObjectType string is
 * matched against type lists from SharedObjectTypeEnum. The table, procedure and report helpers
 * each return every type string of their group together with the ids of the links in that group.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Persistence.Extensions
{
    public static class ILinkExtensions
    {
        public static IEnumerable<int> GetObjectIds(this IEnumerable<ILink> links, Func<SharedObjectTypeEnum.ObjectType?, bool> objectTypeSelectorFunc)
        {
            // Each link's type string is converted to a nullable enum before it is passed to the
            // selector. Ids are de-duplicated, and a null list gives an empty array.
            return links?.Where(obj => objectTypeSelectorFunc(SharedObjectTypeEnum.StringToType(obj.ObjectType))).Select(obj => obj.ObjectId).Distinct() ?? Array.Empty<int>();
        }

        public static bool HasLink(this IEnumerable<ILink> links, ILink linkToFind)
        {
            // A match needs both ObjectId and ObjectType to be equal. A null list gives false.
            return links?.Any(link => link.ObjectId == linkToFind?.ObjectId && link.ObjectType == linkToFind?.ObjectType) ?? false;
        }

        public static LinksProperties GetTables(this IEnumerable<ILink> links)
        {
            // Both sequences are lazy. The type list is rebuilt for each Contains check, and ids
            // are filtered only when the result is enumerated. Duplicate ids are kept.
            var tableTypes = SharedObjectTypeEnum.GetTypesStoredInTablesTable().Select(t => SharedObjectTypeEnum.TypeToString(t));
            var ids = links.Where(link => tableTypes.Contains(link.ObjectType))
                .Select(link => link.ObjectId);
            return new LinksProperties(tableTypes, ids);
        }

        public static LinksProperties GetProcedures(this IEnumerable<ILink> links)
        {
            // Same pattern as GetTables, using the procedures table's type group.
            var procedureTypes = SharedObjectTypeEnum.GetTypesStoredInProceduresTable()
                .Select(t => SharedObjectTypeEnum.TypeToString(t));
            var ids = links.Where(link => procedureTypes.Contains(link.ObjectType))
                .Select(link => link.ObjectId);
            return new LinksProperties(procedureTypes, ids);
        }

        public static LinksProperties GetReports(this IEnumerable<ILink> links)
        {
            // Same pattern as GetTables, using the reports table's type group.
            var reportTypes = SharedObjectTypeEnum.GetTypesStoredInReportsTable()
                .Select(t => SharedObjectTypeEnum.TypeToString(t));
            var ids = links.Where(link => reportTypes.Contains(link.ObjectType))
                .Select(link => link.ObjectId);
            return new LinksProperties(reportTypes, ids);
        }
    }
}
