using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Mappers
{
    public static partial class PortMapper
    {
        // The elements (columns, parameters) grouped by the key of the asset that holds them. With
        // excludeNoneLinkedElements only the elements that a flow links are kept, each with its
        // chain of parent elements.
        private static Dictionary<string, IList<BaseAssetQueryModel>> GetElementsDictionary(IList<BaseAssetQueryModel> elements,
            IList<ILink> flowElements, bool excludeNoneLinkedElements)
        {
            IEnumerable<BaseAssetQueryModel> selected = elements;
            if (excludeNoneLinkedElements)
            {
                selected = elements
                    .Where(el => flowElements.Any(flowEl => el.ObjectId == flowEl.ObjectId && el.ObjectType == flowEl.ObjectType))
                    .SelectMany(el => FindParents(el, elements))
                    .DistinctBy(el => new { el.ObjectId, el.ObjectType });
            }

            return selected
                .Where(el => el.Container != null)
                .GroupBy(el => DataLineageKeyCreator.GetKey(el.Container.ObjectType, el.Container.ObjectId))
                .ToDictionary(gr => gr.Key, gr => (IList<BaseAssetQueryModel>)gr.ToList());
        }
    }
}
