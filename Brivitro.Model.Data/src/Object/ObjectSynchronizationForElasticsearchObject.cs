using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForElasticsearchObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForElasticsearchObject(string data, string databaseName)
        {
            DatabaseName = databaseName;
            Initialize(data);
        }

        /// <summary>
        /// Index objects take their name from the string and are always typed INDEX with subtype
        /// TABLE. DatabaseName keeps the constructor argument.
        /// </summary>
        public void Initialize(string data)
        {
            Name = data;
            Schema = "";
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.SearchIndex);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.SearchIndex, SharedObjectSubtypeEnum.ObjectSubtype.Table);
            Description = null;
            Definition = null;
            ModifyDate = default;
            CreateDate = default;
            FunctionType = null;
            base.Initialize();
        }
    }
}
