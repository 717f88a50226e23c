// Stands in for the Sieve package (not served here): marks a property as filterable or sortable.
using System;

namespace Sieve.Attributes
{
    /// <summary>Lets a property be filtered or sorted by its own name, or by <see cref="Name"/> when set.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SieveAttribute : Attribute
    {
        public string Name { get; set; }

        public bool CanFilter { get; set; }

        public bool CanSort { get; set; }
    }
}
