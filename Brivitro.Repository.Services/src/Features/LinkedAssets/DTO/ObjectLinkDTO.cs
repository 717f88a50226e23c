/*
 * Describes one kind of linked object for a list view: its type, subtype, list caption, icon and
 * count. It is built either from a link query row, where the caption comes from the row or is
 * derived, or from a type string resolved through the shared object type table. SetCount fills the
 * count afterwards and returns the same instance for chaining.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.Repository.Services.Features.LinkedAssets.DTO
{
    public class ObjectLinkDTO
    {
        public string ObjectType { get; set; }
        public string ObjectSubType { get; set; }
        public string ListName { get; set; }
        public int IconId { get; set; }
        public int Count { get; set; }
        
        public ObjectLinkDTO()
        {
        }

        public ObjectLinkDTO(LinkQueryModel model)
        {
            ObjectType = model.ObjectType;
            ObjectSubType = model.SubType;
            // A missing icon id becomes 0.
            IconId = model.IconId ?? default;
            Count = model.Count;
            
            SetListName(model);
        }
        
        public ObjectLinkDTO(string objectType) : this(objectType, null, null, null)
        {
        }
        
        /// <summary>
        /// Resolves the type string to its shared support entry, and an unknown string makes Value
        /// throw InvalidOperationException. Subtype and caption fall back to the entry's type and
        /// menu strings, and Count stays 0 until SetCount.
        /// </summary>
        public ObjectLinkDTO(string objectType, string objectSubType, string listName, int? iconId)
        {
            var currentObjectType = SharedObjectTypeEnum.StringToType(objectType).Value;
            IObjectTypeSupportShared objectSupport = ObjectTypesStrategy.ObjectTypes[currentObjectType];

            ObjectType = objectSupport.TypeString;
            ObjectSubType = objectSubType ?? objectSupport.TypeString;
            ListName = listName ?? objectSupport.MenuString;
            IconId = iconId ?? default;
        }

        public ObjectLinkDTO SetCount(int count)
        {
            Count = count;
            return this;
        }

        private void SetListName(LinkQueryModel model)
        {
            if (model.ListName != null)
            {
                ListName = model.ListName;
                return;
            }
            
            // This match is case-sensitive: "REPORTING" and "DATABASE" share one caption, while
            // "database" falls through to the lookup below.
            switch (model.ObjectType)
            {
                case "REPORTING":
                case "DATABASE":
                    ListName = "Data Sources";
                    return;
            }
            
            var currentObjectType = SharedObjectTypeEnum.StringToType(model.ObjectType);
            if (!currentObjectType.HasValue)
            {
                throw new NotSupportedException("Not defined object type");
            }
            
            IObjectTypeSupportShared objectSupport = ObjectTypesStrategy.ObjectTypes[currentObjectType.Value];

            ListName = objectSupport.MenuString;
        }

    }
}
