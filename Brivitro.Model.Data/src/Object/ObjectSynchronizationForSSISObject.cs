/*
 * Builds a synchronization object for an SSIS package, taking only the package name and tagging it
 * as an ETL package module. Schema is set to an empty string and every other descriptive field to
 * null; the fields-to-load list is stored before initialization so the base step can use it.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using Brivitro.SSISConnector.DtsxParser;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForSSISObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForSSISObject(Package package, IEnumerable<int> fieldsToLoadIds)
        {
            FieldsToLoadIds = fieldsToLoadIds;
            Initialize(package);
        }

        private void Initialize(Package package)
        {
            Name = package.Name;
            CreateDate = null;
            // The type string comes from the shared subtype mapping for the Module type with the
            // EtlPackage subtype, not from anything in the package.
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Module, SharedObjectSubtypeEnum.ObjectSubtype.EtlPackage);
            Schema = string.Empty;
            DatabaseName = null;
            Description = null;
            Definition = null;
            ModifyDate = null;
            FunctionType = null;
            Language = null;
            base.Initialize();
        }
    }
}
