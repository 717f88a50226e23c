/*
 * Declares a producer of change detail rows that takes no arguments, so any input must come from
 * the implementing object's own state.
 */
using System.Collections.Generic;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.DetailsCreator
{
    public interface IObjectChangeDetailsCreator
    {
        IEnumerable<ChangeDetailsRowDTO> GetDetails();
    }
}
