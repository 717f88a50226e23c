/*
 * Parameter type that adds a settable Title string to ObjectIdDescription.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectIdTitleDescription : ObjectIdDescription
    {
        public string Title { get; set; }
    }
}
