/*
 * Collects validation messages grouped by key and throws itself once any have been gathered. A
 * caller creates one instance, records failures through Add or through AddWhenFalse (which adds
 * the message when the test returns false), then calls ThrowIfHasErrors, so the thrown exception
 * carries every gathered message.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.SharedExceptions
{
    public class BrivitroFormErrorsException : Exception
    {
        public readonly IDictionary<string, IList<string>> errors;

        public BrivitroFormErrorsException()
        {
            errors = new Dictionary<string, IList<string>>();
        }

        public void Add(string key, string error)
        {
            // The first message for a key creates its list; repeated messages under a key are
            // kept, not merged.
            if (!errors.ContainsKey(key))
            {
                errors.Add(key, new List<string>());
            }

            errors[key].Add(error);
        }

        public void AddWhenFalse(string key, string error, Func<bool> test)
        {
            if (!test.Invoke())
            {
                Add(key, error);
            }
        }

        public void ThrowIfHasErrors()
        {
            if (errors.Count > 0)
            {
                throw this;
            }
        }
    }
}
