/*
 * Holds a title and three integers; the integers are fixed by the constructor, while the title
 * stays settable.
 */
using System;

namespace ValbeRio.Tools
{
    public class RepositoryModel
    {
        public string Title { get; set; }
        public int Version { get; }
        public int Update { get; }
        public int Release { get; }

        /// <summary>
        /// Arguments are stored unchecked, so null or negative values remain.
        /// </summary>
        public RepositoryModel(string title, int version, int update, int release)
        {
            Title = title;
            Version = version;
            Update = update;
            Release = release;
        }
    }
}
