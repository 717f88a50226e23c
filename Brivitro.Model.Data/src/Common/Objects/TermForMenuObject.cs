/*
 * Menu entry for a glossary term. It shows its Title and carries its type, type icon and parent
 * id, and it can be refreshed in place from another instance with the same Id.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Documentations;

namespace Brivitro.Model.Data.Common.Objects
{
    public class TermForMenuObject : ObjectForMenuObject, IReloadableObject
    {
        public int? TypeId { get; set; }
        public string TypeTitle { get; set; }
        public int? TypeIconId { get; set; }
        public int? ParentId { get; set; }
        public override string DisplayName => Title;

        public TermForMenuObject() { }

        public override void Initialize(DbDataReader data)
        {
            // The base reads its columns first, then the term-specific type and parent columns
            // from the same row.
            base.Initialize(data);
            TypeId = data.Field<int?>("type_id");
            TypeTitle = data.Field<string>("type_title");
            TypeIconId = data.Field<int?>("type_icon_id");
            ParentId = data.Field<int?>("parent_id");
        }

        public override void Reload(object inputObject)
        {
            // Rejects null, any other type, or a different Id with ArgumentException before
            // anything is copied. For example, reloading term 5 from term 7 throws and leaves term
            // 5 unchanged.
            if (inputObject is not TermForMenuObject input || input?.Id != Id)
                throw new System.ArgumentException($"Wrong object passed for reloading the term with id {Id}");

            // The base copies its own fields first; this method then copies the type and parent
            // values.
            base.Reload(inputObject);
            TypeId = input.TypeId;
            TypeTitle = input.TypeTitle;
            TypeIconId = input.TypeIconId;
            ParentId = input.ParentId;
        }
    }
}
