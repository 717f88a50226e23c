/*
 * Turns description text into a stored value or display markup: GetDescriptionValue maps an empty
 * string to null, and GetDescription wraps non-empty text in a black-styled div and returns null
 * otherwise.
 */
namespace Brivitro.Repository.Services.Features.DatabaseObjects.BaseDatabaseObject
{
    public class BaseDatabaseObjectUpdateMethods
    {
        public string GetDescriptionValue(string newValue)
        {
            if (!string.IsNullOrEmpty(newValue))
            {
                return newValue;
            }

            return null;
        }

        public string GetDescription(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            return "<div style=\"color: black\">" + value + "</div>";
        }
    }
}
