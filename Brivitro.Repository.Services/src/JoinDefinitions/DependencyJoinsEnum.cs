/*
 * Holds a single join, Relationships, whose underlying value is 0.
 */
namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class DependencyJoinsEnum
    {
        public enum DependencyJoins
        {
            Relationships
        }
    }
}
