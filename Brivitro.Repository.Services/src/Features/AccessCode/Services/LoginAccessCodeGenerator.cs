using System.Security.Cryptography;
using Brivitro.Repository.Services.Features.AccessCode.Interfaces;

namespace Brivitro.Repository.Services.Features.AccessCode.Services;

/// <summary>
/// One-time sign-in codes: six characters from a cryptographic random source, upper-case letters and
/// digits without the ones easily mistaken for each other.
/// </summary>
public class LoginAccessCodeGenerator : IAccessCodeGenerator
{
    /// <summary>
    /// Minutes a code stays valid after it is made.
    /// </summary>
    public const int CodeExpirationTime = 15;

    private const int CodeLength = 6;
    private const string Alphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

    public string Generate()
    {
        return RandomNumberGenerator.GetString(Alphabet, CodeLength);
    }
}
