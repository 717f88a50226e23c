/*
 * A lightweight item for a documentation combo box that carries an id and a title. It has no
 * display or parent name, and MatchesSearch never matches.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Documentations
{
    public class DocumentationForComboBoxItem : IDocumentationMenuObject
    {
        public int Id { get; init; }
        public string Title { get; set; }
        /// <summary>
        /// Joins Id and Title with an underscore, so Id 3 with Title Sales gives 3_Sales.
        /// </summary>
        public string IdWithType => $"{Id}_{Title}";
        public string Type { get; init; }
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; }
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass { get; }
        public string DisplayName => string.Empty;
        public string ParentName => string.Empty;
        public int? WorkflowStatusId { get; set; }

        public void Deconstruct(out int id, out string title)
        {
            id = Id;
            title = Title;
        }

        public bool MatchesSearch(string searchString) => false;
    }
}
