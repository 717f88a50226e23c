using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Brivitro.Api.Authorization.Users
{
    /// <summary>
    /// The signed-in sessions of this process, keyed by the identifier of their tokens. Shared by all requests.
    /// </summary>
    public static class UsersStorage
    {
        private static readonly ConcurrentDictionary<string, UserData> users = new ConcurrentDictionary<string, UserData>();

        /// <summary>
        /// Stores the session. Unless <paramref name="allowMultipleSessions"/>, the other sessions of the same login
        /// end here, so a login holds one session at a time.
        /// </summary>
        public static void AddUser(UserData userData, bool allowMultipleSessions)
        {
            if (!allowMultipleSessions)
            {
                foreach (var other in users.Values.Where(u => u.Identifier != userData.Identifier
                             && string.Equals(u.Username, userData.Username, StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    users.TryRemove(other.Identifier, out _);
                }
            }

            users[userData.Identifier] = userData;
        }

        /// <summary>Null for an unknown or empty identifier.</summary>
        public static UserData GetUser(string identifier)
        {
            if (string.IsNullOrEmpty(identifier))
            {
                return null;
            }

            return users.TryGetValue(identifier, out var userData) ? userData : null;
        }

        public static bool CheckIfUserExists(string identifier)
        {
            return !string.IsNullOrEmpty(identifier) && users.ContainsKey(identifier);
        }

        public static void RemoveUser(string identifier)
        {
            if (!string.IsNullOrEmpty(identifier))
            {
                users.TryRemove(identifier, out _);
            }
        }

        /// <summary>Drops the sessions whose refresh token has expired: they can't be renewed any more.</summary>
        public static void RemoveRecordsWithExpiredTokens()
        {
            foreach (var expired in users.Values.Where(u => u.IsRefreshTokenExpired).ToList())
            {
                users.TryRemove(expired.Identifier, out _);
            }
        }
    }
}
