/*
 * A plain title and selection flag implementing ISelectableWithTitle; the parameterless
 * constructor leaves Title null and IsSelected false.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.OtherObjects
{
    public class SelectWithTitleObject : ISelectableWithTitle
    {
        public SelectWithTitleObject() { }
        public SelectWithTitleObject(string title, bool isSelected) : this()
        {
            Title = title;
            IsSelected = isSelected;
        }
        public string Title { get; set; }

        public bool IsSelected { get; set; }
    }
}
