/*
 * Result shape for linked assets: a header describing one object type, with its caption, icon and
 * count, plus one entry per linked object carrying the object, its container, related areas, and
 * importance and edit flags.
 */
using System.Collections.Generic;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;

namespace Brivitro.Repository.Services.Features.LinkedAssets.DTO;

public class LinkedAssetsDTO
{
    public ObjectLinkDTO ObjectTypeProperties { get; set; }
    public IEnumerable<LinkedAssetDTO> Objects { get; set; }
}

public class LinkedAssetDTO
{
    public LinkedAssetObjectDTO Object { get; init; }
    public LinkedAssetObjectDTO Container { get; init; }
    
    public IEnumerable<BaseInformationArchitectureObjectDTO> Areas { get; set; }
    
    public bool IsImportant { get; set; }
    
    public bool IsChildImportant { get; set; }
    
    public bool IsEditable { get; set; }
}
