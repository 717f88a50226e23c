/*
 * Fills a dictionary with one support object per ObjectType enum value, each obtained from
 * ObjectTypeSupportFactoryShared. The constructor runs the fill unless told not to, and subclasses
 * may override it.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    public class DefaultObjectTypesStrategy : IObjectTypesStrategy
    {
        public DefaultObjectTypesStrategy(bool initializeObjectTypeSupport = true)
        {
            ObjectTypes = new();
            if (initializeObjectTypeSupport)
            {
                InitializeObjectTypesSupport();
            }
        }

        public Dictionary<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared> ObjectTypes { get; }

        public virtual void InitializeObjectTypesSupport()
        {
            foreach (SharedObjectTypeEnum.ObjectType objectType in Enum.GetValues(typeof(SharedObjectTypeEnum.ObjectType)))
            {
                var strategy = ObjectTypeSupportFactoryShared.GetObjectTypeSupportShared(objectType);
                // Dictionary.Add throws on a key already present, so calling
                // InitializeObjectTypesSupport a second time on a filled instance fails.
                ObjectTypes.Add(objectType, strategy);
            }
        }
    }
}
