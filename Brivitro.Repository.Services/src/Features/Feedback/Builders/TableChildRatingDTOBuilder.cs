/*
 * Builds rating rows for the children of a table, either columns or triggers. Each row gets its
 * rating from a dictionary keyed by the child's id. Each Build replaces result and returns it.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Tools;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Feedback.Builders
{
    public class TableChildRatingDTOBuilder
    {
        /// <summary>
        /// Protected, so derived builders can read the last built row.
        /// </summary>
        protected TableChildRatingDTO result;

        /// <summary>
        /// ratings must not be null, and a child with no entry gets a null Rating. The type is
        /// built from the column object-type name plus ItemType. ContainerType uses ?. along Table
        /// and Database, so a missing one passes null to GetClass.
        /// </summary>
        public TableChildRatingDTO Build(EntityFrameworkModel.Models.Columns data, Dictionary<int, RatingDTO> ratings)
        {
            result = new TableChildRatingDTO()
            {
                Id = data.ColumnId,
                Path = data.Path,
                DisplayName = DisplayNameHelper.GetColumnDisplayName(data.Name, data.Title),
                Source = SourceService.GetSource(data.Source),
                Status = StatusService.GetStatus(data.Status),
                Type = TypeService.GetType(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column), data.ItemType),
                Rating = ratings.ContainsKey(data.ColumnId) ? ratings[data.ColumnId] : null,
                ContainerType = ClassService.GetClass(data.Table?.Database?.Class),
            };
            return result;
        }

        /// <summary>
        /// Triggers get no Path or ContainerType. Their type comes from their own Type and Subtype,
        /// and their rating is keyed by TriggerId.
        /// </summary>
        public TableChildRatingDTO Build(EntityFrameworkModel.Models.Triggers data, Dictionary<int, RatingDTO> ratings)
        {
            result = new TableChildRatingDTO()
            {
                Id = data.TriggerId,
                DisplayName = data.Name,
                Source = SourceService.GetSource(data.Source),
                Status = StatusService.GetStatus(data.Status),
                Type = TypeService.GetType(data.Type, data.Subtype),
                Rating = ratings.ContainsKey(data.TriggerId) ? ratings[data.TriggerId] : null,
            };
            return result;
        }
    }
}
