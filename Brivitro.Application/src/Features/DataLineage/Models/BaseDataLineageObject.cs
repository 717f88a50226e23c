/*
 * Holds the linked-asset views that every lineage node carries: the object itself and, when the
 * query data has them, its parent and container. Each is built by LinkedAssetObjectDTOBuilder with
 * its default build.
 */
using Brivitro.Application.Common.Builders;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;

namespace Brivitro.Application.Features.DataLineage.Models;

public class BaseDataLineageObject
{
    public LinkedAssetObjectDTO Object { get; set; }
    public LinkedAssetObjectDTO Parent { get; set; }
    public LinkedAssetObjectDTO Container { get; set; }

    public BaseDataLineageObject()
    {
    }

    public BaseDataLineageObject(BaseAssetQueryModel data)
    {
        Object = new LinkedAssetObjectDTOBuilder(data).BuildDefault().GetDTO();

        // Parent and Container stay null when the source row has none.
        if (data.Parent != null)
            Parent = new LinkedAssetObjectDTOBuilder(data.Parent).BuildDefault().GetDTO();

        if (data.Container != null)
            Container = new LinkedAssetObjectDTOBuilder(data.Container).BuildDefault().GetDTO();
    }
}
