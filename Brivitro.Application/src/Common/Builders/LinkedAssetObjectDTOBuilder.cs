/*
 * Builds a LinkedAssetObjectDTO from either an object query model or a container query model, with
 * the constructor fixing which one is used. BuildDefault fills the DTO in place with the actual
 * status and then the mode-specific fields, and AddBadges attaches badge definitions to the same
 * instance. GetDTO returns that single instance, so callers see whatever has been applied so far.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using System.Collections.Generic;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;

namespace Brivitro.Application.Common.Builders
{
    public class LinkedAssetObjectDTOBuilder
    {
        protected readonly BaseAssetQueryModel queryModel;
        protected readonly BaseAssetContainerQueryModel containerQueryModel;
        protected LinkedAssetObjectDTO result = new LinkedAssetObjectDTO();
        /// <summary>
        /// Database and reporting types take their subtype from the DBMS lookup instead of the type
        /// lookup.
        /// </summary>
        readonly string[] typesWithDbms = new string[] { SharedObjectTypeEnum.ObjectType.Database.TypeToString(), SharedObjectTypeEnum.ObjectType.Reporting.TypeToString() };

        readonly private BuilderMode mode;
        private enum BuilderMode { Object = 1, Container = 2 }

        public LinkedAssetObjectDTOBuilder(BaseAssetQueryModel queryModel)
        {
            this.queryModel = queryModel;
            mode = BuilderMode.Object;
        }

        public LinkedAssetObjectDTOBuilder(BaseAssetContainerQueryModel queryModel)
        {
            this.containerQueryModel = queryModel;
            mode = BuilderMode.Container;
        }
        
        public LinkedAssetObjectDTO GetDTO()
        {
            return result;
        }

        /// <summary>
        /// The actual status set here survives only in container mode; in object mode,
        /// BuildDefaultObject overwrites it with the query model's status.
        /// </summary>
        public virtual LinkedAssetObjectDTOBuilder BuildDefault()
        {
            SetSource(UserTypeEnum.UserType.USER);
            result.Status = StatusService.GetStatus(ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual));
            switch (mode)
            {
                case BuilderMode.Object:
                    BuildDefaultObject();
                    break;
                case BuilderMode.Container:
                    BuildDefaultDatabase();
                    break;
            }
            return this;
        }

        public LinkedAssetObjectDTOBuilder AddBadges(List<BadgeForObjectDto> definitions)
        {
            // Copies the given list into a new one, replacing any earlier badges; a null list
            // makes the List constructor throw.
            result.BadgeDefinitions = new(definitions);
            return this;
        }
        private void BuildDefaultDatabase()
        {
            // Containers get only id, name, class and subtype from their query model; icon,
            // description and source are not set here.
            result.Id = containerQueryModel.ContainerId;
            result.DisplayName = containerQueryModel.Name;
            result.Type = ClassService.GetClass(containerQueryModel.ObjectType);
            result.SubType = GetSubTypeDTO(containerQueryModel.ObjectType, containerQueryModel.ObjectSubtype);
        }

        private void BuildDefaultObject()
        {
            result.Id = queryModel.ObjectId;
            result.IconId = queryModel.IconId.GetValueOrDefault();
            result.DisplayName = GetDisplayName();
            result.Description = queryModel.Description;
            // Reporting objects are classed as REPORTING regardless of their stored object type,
            // while the subtype below still uses the stored type.
            result.Type = ClassService.GetClass(queryModel.IsReporting ? "REPORTING" : queryModel.ObjectType);
            result.SubType = GetSubTypeDTO(queryModel.ObjectType, queryModel.ObjectSubtype);
            result.Source = SourceService.GetSource(queryModel.Source);
            result.Status = StatusService.GetStatus(queryModel.Status);
        }

        private void SetSource(UserTypeEnum.UserType sourceType)
        {
            SourceService.GetSource(UserTypeEnum.TypeToString(sourceType));
        }

        private ValueNameDTO GetSubTypeDTO(string objectType, string objectSubType)
        {
            if (typesWithDbms.Contains(objectType))
            {
                return DbmsService.GetDbms(objectSubType);
            }

            return TypeService.GetType(objectType, objectSubType, null);
        }

        private string GetDisplayName()
        {
            // Whether the schema is shown comes from the container's settings; a missing container
            // passes nulls into that lookup.
            return DisplayNameTool.CreateDisplayName(queryModel.Schema, queryModel.Name, queryModel.Title, ShowSchemaService.GetShowSchema(queryModel.Container?.ShowSchema, queryModel.Container?.ShowSchemaOverride));
        }
    }
}
