/*
 * Keeps query-shaping callbacks keyed first by entity type and then by join, so that a join option
 * can be turned into the includes for that entity. Register stores one callback per type and join,
 * Has reports whether one exists, and Invoke looks the callback up through Get and applies it to a
 * query.
 */
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.JoinIncludes
{
    public class JoinIncludesManager
    {
        /// <summary>
        /// Callbacks are stored as object and cast back in Get, and the cast holds because Register
        /// only files a Func over IQueryable&lt;T&gt; under typeof(T).
        /// </summary>
        private readonly IDictionary<Type, IDictionary<ObjectsJoins, object>> handlers;

        internal JoinIncludesManager()
        {
            handlers = new ConcurrentDictionary<Type, IDictionary<ObjectsJoins, object>>();
        }

        public void Register<T>(ObjectsJoins join, Func<IQueryable<T>, IQueryable<T>> expression)
        where T : class
        {
            if (!handlers.ContainsKey(typeof(T)))
                handlers.Add(typeof(T), new Dictionary<ObjectsJoins, object>());
            // Registering the same type and join twice throws instead of replacing the first
            // callback.
            if (handlers[typeof(T)].ContainsKey(join))
                throw new ArgumentException($"Entity include callback already defined for a join ({typeof(T)} - {join}).");
            handlers[typeof(T)].Add(join, expression);
        }

        public bool Has<T>(ObjectsJoins join)
            => handlers.ContainsKey(typeof(T)) && handlers[typeof(T)].ContainsKey(join);

        private Func<IQueryable<T>, IQueryable<T>> Get<T>(ObjectsJoins join)
        {
            if (!Has<T>(join))
                throw new ArgumentException($"Entity include callback not defined for a join ({typeof(T)} - {join}).");

            return (Func<IQueryable<T>, IQueryable<T>>)handlers[typeof(T)][join];
        }

        public IQueryable<T> Invoke<T>(IQueryable<T> query, ObjectsJoins join)
        {
            return Get<T>(join).Invoke(query);
        }
    }
}
