using System;

namespace Brivitro.Api.Authorization.Users
{
    /// <summary>
    /// One signed-in session: the identifier put into the token's NameIdentifier claim, the login, the licence id of
    /// the user, the current refresh token with its expiry (UTC), and the session row id once the session is stored.
    /// </summary>
    public class UserData
    {
        public UserData(string identifier, string username, int userId)
        {
            Identifier = identifier;
            Username = username;
            UserId = userId;
        }

        public string Identifier { get; }
        public string Username { get; }
        public int UserId { get; }
        public string RefreshToken { get; private set; }
        public DateTime RefreshTokenExpiresAt { get; private set; }
        public int? SessionId { get; private set; }

        public bool IsRefreshTokenExpired => DateTime.UtcNow >= RefreshTokenExpiresAt;

        public void SetRefreshToken(string refreshToken, DateTime expiresAtUtc)
        {
            RefreshToken = refreshToken;
            RefreshTokenExpiresAt = expiresAtUtc;
        }

        public void SetSessionId(int sessionId)
        {
            SessionId = sessionId;
        }
    }
}
