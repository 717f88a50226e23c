/*
 * Maps object id and type keys to lists of T, and lookups return an empty list rather than null
 * when the key is null or absent.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Collections.Generic;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public class BadgesDictionary<T>
    {
        /// <summary>
        /// Holds the caller's dictionary itself, not a copy, so changes the caller makes later show
        /// up here.
        /// </summary>
        private Dictionary<ObjectIdWithType, List<T>> _badgesForObjects;

        public BadgesDictionary(Dictionary<ObjectIdWithType, List<T>> badgesForObjects)
        {
            _badgesForObjects = badgesForObjects;
        }
        public BadgesDictionary() : this(new Dictionary<ObjectIdWithType, List<T>>())
        {
        }

        public List<T> GetValueOrEmptyList(ObjectIdWithType key)
        {
            if (key is null)
            {
                return new List<T>();
            }
            else if (_badgesForObjects.ContainsKey(key))
            {
                // Returns the stored list itself, so adding to it changes this dictionary.
                return _badgesForObjects[key];
            }
            else
            {
                // A new list each time, not stored, so adding to it leaves the dictionary
                // unchanged.
                return new List<T>();
            }
        }

        public List<T> GetValueOrEmptyList(int id, string objectType)
        {
            ObjectIdWithType key = new ObjectIdWithType(id, objectType);
            return GetValueOrEmptyList(key);
        }

        public int Count => _badgesForObjects.Count;
    }
}
