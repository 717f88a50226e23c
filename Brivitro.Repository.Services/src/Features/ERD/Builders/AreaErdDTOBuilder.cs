/*
 * Turns one area entity into the diagram DTO that carries the area's display settings, its
 * summary, nodes, links and sticky notes. Build creates a fresh result and then runs a fixed
 * chain. Each step writes into that shared field and returns the builder, so the steps run only
 * through Build. Nodes and links are each made by their own builder and are given the same set of
 * joins.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Areas.Builders;
using Brivitro.Repository.Services.Features.ERD.DTO;
using Brivitro.Repository.Services.Features.ERD.Services;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.ERD.Builders
{
    public class AreaErdDTOBuilder
    {
        /// <summary>
        /// Replaced at the start of each Build call, so a DTO returned earlier keeps its values
        /// because later calls write to a new instance.
        /// </summary>
        private AreaErdDTO result;
        private readonly LinkStyleService linkStyleService;

        public AreaErdDTOBuilder()
        {
            linkStyleService = new LinkStyleService();
        }

        public AreaErdDTO Build(EntityFrameworkModel.Models.Areas data)
        {
            // Controls which related data the node and link builders read. ErdLinks itself is
            // listed, so the link check in JoinErdLinks passes with this set.
            var joins = new JoinDefinitions.ErdsJoinsEnum.ErdsJoins[] {
                JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdNodesColumns,
                JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdNodesColumnsKeys,
                JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdNodesDatabaseObjectDatabase,
                JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdNodesColumnsRelationshipsReferenced,
                JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdNodesColumnsRelationshipsReferencing,
                JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdLinksRelationshipsRelationshipColumnPairsColumns,
                JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdNodesDatabaseObject,
                JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdLinks,
            };
            // The DTO must exist before the chain runs, since every chained step writes into
            // result.
            result = new AreaErdDTO();
            Default(data)
                .JoinArea(data)
                .JoinErdNodes(data.ErdNodes, data, joins)
                .JoinErdLinks(data.ErdLinks, joins)
                .JoinErdPostIts(data.ErdPostIts);
            return result;
        }

        #region private methods
        private AreaErdDTOBuilder Default(EntityFrameworkModel.Models.Areas data)
        {
            // Id and AreaId both take the area's key.
            result.Id = data.AreaId;
            result.AreaId = data.AreaId;
            result.LinkStyle = linkStyleService.GetLinkStyle(data.ErdLinkStyle);
            // A null ErdShowTypes becomes false.
            result.ShowColumnTypes = data.ErdShowTypes.GetValueOrDefault();
            result.ShowNullable = data.ErdShowNullable;
            return this;
        }

        private AreaErdDTOBuilder JoinArea(EntityFrameworkModel.Models.Areas data)
        {
            // Reads data.Domain.Type, so the area must arrive with its Domain loaded or this
            // throws NullReferenceException.
            result.Area = new AreaDTOBuilder(data)
                .BuildDefault(data.Domain.Type)
                .GetDTO();
            return this;
        }

        private AreaErdDTOBuilder JoinErdNodes(IEnumerable<ErdNodes> data, EntityFrameworkModel.Models.Areas area, JoinDefinitions.ErdsJoinsEnum.ErdsJoins[] join = null)
        {
            // When the check passes, ToList builds every node DTO here, once, in the order of
            // data; otherwise ErdNodes stays null.
            if (join?.HasAnyItem(default(JoinDefinitions.ErdsJoinsEnum.ErdsJoins)) == true)
                result.ErdNodes = data.Select(x => new AreaErdNodeDTOBuilder()
                        .Build(x, area, join)
                    ).ToList();
            return this;
        }

        private AreaErdDTOBuilder JoinErdPostIts(IEnumerable<ErdPostIts> data)
        {
            // Null or empty data leaves ErdPostIts null rather than an empty sequence.
            if (data != null && data.Any())
            {
                // Select is deferred, so the post-it DTOs are made when the sequence is
                // enumerated, not here.
                result.ErdPostIts = data.Select(x => new ErdPostItDTO(x));
            }
            return this;
        }

        private AreaErdDTOBuilder JoinErdLinks(IEnumerable<ErdLinks> data, JoinDefinitions.ErdsJoinsEnum.ErdsJoins[] join = null)
        {
            // Unlike nodes, the link DTOs are not copied into a list: ErdLinks stays a deferred
            // Select over data. Without ErdLinks in the join set, ErdLinks stays null.
            if (join?.HasAnyItem(JoinDefinitions.ErdsJoinsEnum.ErdsJoins.ErdLinks) == true)
                result.ErdLinks = data.Select(x => new AreaErdLinkDTOBuilder()
                        .Build(x, join)
                    );
            return this;
        }
        #endregion

    }
}
