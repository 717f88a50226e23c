/*
 * Combines the title, name and id contracts with a name that includes the schema, an object type
 * string and a database title.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface ITermDraggable : ITitleName, ITitle, IName, IId
    {
        string NameWithSchema { get; }
        string ObjectType { get; }
        string DatabaseTitle { get; }

    }
}
