using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Persistence.Extensions
{
    public static class IObjectTypeExtensions
    {
        /// <summary>
        /// Keeps only items whose type is in the known list and orders them by that list:
        /// the tree folders in order. Items of
        /// any other type are dropped.
        /// </summary>
        public static IEnumerable<T> OrderByObjectType<T>(this IEnumerable<T> data) where T : IObjectType
        {
            return OrderByObjectType(data, d => d.ObjectType);
        }

        public static IEnumerable<T> OrderByObjectType<T>(this IEnumerable<T> data, Func<T, string> objectTypeSelector)
        {
            var treeFoldersObjectTypes = SharedObjectTypeEnum.GetTreeFoldersInOrder()
                .Select(x => SharedObjectTypeEnum.TypeToString(x))
                .ToList();
            var additionalItemTypes = new List<string>()
            {
            };
            additionalItemTypes.AddRange(treeFoldersObjectTypes);
            // Join keeps the outer order, so the position in additionalItemTypes decides the sort;
            // a type listed twice would yield its items twice.
            return additionalItemTypes.Join(data, o => o, d => objectTypeSelector(d), (o, d) => d);
        }
    }
}
