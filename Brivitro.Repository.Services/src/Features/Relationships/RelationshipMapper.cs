/*
 * Converts relationship create and update DTOs into TablesRelations entities. Cardinality enums
 * become strings through CardinalityTypeEnum.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Enums;

namespace Brivitro.Repository.Services.Features.Relationships
{
    public static class RelationshipMapper
    {
        /// <summary>
        /// Builds a new entity for a user-created relationship, so Source is always "USER" and
        /// Status "A". Id and other entity fields keep their defaults.
        /// </summary>
        public static TablesRelations Map(RelationshipCreateDTO model) 
        {
            return new TablesRelations
            { 
                Description = model.Description,
                PkTableId = model.PKTableId,
                FkTableId = model.FKTableId,
                Name = model.Name,
                Title = model.Title,
                FkType = CardinalityTypeEnum.TypetoString(model.FkType),
                PkType = CardinalityTypeEnum.TypetoString(model.PkType),
                Source = "USER",
                Status = "A"
            };
        }

        /// <summary>
        /// Overwrites the editable fields on the entity passed in and returns that same instance,
        /// not a copy. Source and Status are left as they were, so an update never turns a
        /// relationship into a user-created or active one.
        /// </summary>
        public static TablesRelations Map(TablesRelations relationship, RelationshipUpdateDTO model)
        {
            relationship.Description = model.Description;
            relationship.PkTableId = model.PKTableId;
            relationship.FkTableId = model.FKTableId;
            relationship.Name = model.Name;
            relationship.Title = model.Title;
            relationship.FkType = CardinalityTypeEnum.TypetoString(model.FkType);
            relationship.PkType = CardinalityTypeEnum.TypetoString(model.PkType);
            return relationship;
        }
    }
}
