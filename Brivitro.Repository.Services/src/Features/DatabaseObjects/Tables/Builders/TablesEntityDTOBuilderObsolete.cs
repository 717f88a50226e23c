/*
 * Older one-shot builder that produces a complete TablesEntityDTO in a single Build call, working
 * on the result object and join helpers of BaseDatabaseObjectDTOBuilder. Build creates a fresh
 * result, then runs the base defaults and joins for database, metadata, custom fields and
 * descriptions. After that it adds columns and keys only when the TablesJoins array asks for them,
 * adds the AI description when requested, and always sets table stats and an edit-permission flag.
 * The TablesJoins array is also converted into column and key join sets that are passed to the
 * nested builders.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.Services.Features.Keys.Builders;
using Brivitro.Repository.Services.Services;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Builders
{
    [Obsolete("Migrate and use TablesEntityDTOBuilder")]
    public class TablesEntityDTOBuilderObsolete : BaseDatabaseObjectDTOBuilder<TablesEntityDTO>
    {
        private readonly TableStatsJoinMethod tableStatsJoinMethod = new TableStatsJoinMethod();

        /// <summary>
        /// Each call replaces result before any join runs, so the returned object reflects only
        /// this call's arguments.
        /// </summary>
        public virtual TablesEntityDTO Build(
            Brivitro.Repository.EntityFrameworkModel.Models.Tables data,
            bool showSchema,
            IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.CustomFields> definitions = null,
            TablesJoinsEnum.TablesJoins[] join = null,
            bool isProfilingEnabled = false,
            bool hasSourceConnectionViewPermission = false,
            bool includeAIDescription = false,
            bool hasEditPermission = false)
        {
            result = new TablesEntityDTO { Location = data.Location };
            Default(data, showSchema, hasSourceConnectionViewPermission)
                .JoinDatabase(data, join, hasSourceConnectionViewPermission)
                .JoinMetadata(data, join)
                .JoinCustomFields(data, definitions)
                .JoinDescription(data, join)
                .JoinDescriptionSource(data, join);
            // This is a separate chain because Default returns the base builder type, which cannot
            // reach the protected JoinColumns and JoinKeys declared here.
            JoinColumns(data, join)
                .JoinKeys(data, join);
            if (includeAIDescription)
            {
                JoinDescriptionAi(data);
            }

            JoinTableStats(data, isProfilingEnabled);

            // Permissions are always set, and HasDocumentationEdit comes straight from the
            // caller's hasEditPermission.
            result.Permissions = new Brivitro.Repository.Services.DTO.CollectionPermissionDTO
            {
                HasDocumentationEdit = hasEditPermission
            };

            return result;
        }

        protected TablesEntityDTOBuilderObsolete JoinColumns(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, TablesJoinsEnum.TablesJoins[] join = null)
        {
            if (join.HasAnyItem(TablesJoinsEnum.TablesJoins.Columns))
            {
                // The table's joins are narrowed to the column context and passed to each column
                // builder. Select is lazy, so the columns are built when result.Columns is
                // enumerated.
                result.Columns = data.Columns.Select(x => new ColumnDTOBuilderObsolete().Build(x, null, join.ConvertForContext<TablesJoinsEnum.TablesJoins, ColumnsJoinsEnum.ColumnsJoins>(BaseObjectJoins.ObjectsJoins.Columns), false, false));
                
            }
            return this;
        }

        protected TablesEntityDTOBuilderObsolete JoinKeys(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, TablesJoinsEnum.TablesJoins[] join = null)
        {
            if (join.HasAnyItem(TablesJoinsEnum.TablesJoins.Keys))
            {
                // Each unique constraint becomes a key DTO, built with the joins narrowed to the
                // key context, and is likewise built lazily on enumeration.
                result.Keys = data.UniqueConstraints.Select(x => 
                    new KeyDTOBuilder()
                        .Build(x, join.ConvertForContext<TablesJoinsEnum.TablesJoins, KeysJoinsEnum.KeysJoins>(BaseObjectJoins.ObjectsJoins.Keys))
                );
            }
            return this;
        }

        public BaseDatabaseObjectDTOBuilder<TablesEntityDTO> Default(
            Brivitro.Repository.EntityFrameworkModel.Models.Tables data,
            bool showSchema,
            bool hasSourceConnectionViewPermission = false)
        {
            result.Location = data.Location;
            base.Default(data, showSchema, hasSourceConnectionViewPermission);
            return this;
        }

        private TablesEntityDTOBuilderObsolete JoinTableStats(Brivitro.Repository.EntityFrameworkModel.Models.Tables data, bool isProfilingEnabled)
        {
            // TableStatsContainer is never left null here: it is empty when profiling is off and
            // replaced by the joined stats when profiling is on.
            result.TableStatsContainer = new TableStatsContainerDTO();
            if (isProfilingEnabled)
            {
                result.TableStatsContainer = tableStatsJoinMethod.JoinTableStats(data);
            }

            return this;
        }

        private TablesEntityDTOBuilderObsolete JoinDescriptionAi(Brivitro.Repository.EntityFrameworkModel.Models.Tables data)
        {            
            // A null or empty AI text leaves DescriptionAi unset even when includeAIDescription is
            // true.
            if (!string.IsNullOrEmpty(data.DescriptionAi))
            {
                result.DescriptionAi = DescriptionAiDTOBuilder.Build(data.DescriptionAi, data.DescriptionAiBy, data.DescriptionAiCreationDate);
            }

            return this;
        }
    }
}
