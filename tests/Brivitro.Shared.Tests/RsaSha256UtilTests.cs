/*
 * Builds an SSH ssh-rsa host key and an rsa-sha2-256 signature blob by hand. It then checks that
 * RsaSha256Util.SetupConnection registers a host key algorithm that verifies them.
 */
using System.Security.Cryptography;
using System.Text;
using Brivitro.Shared.Tools.SSH;
using Renci.SshNet;
using Xunit;

namespace Brivitro.Shared.Tests;

public class RsaSha256UtilTests
{
    /// <summary>
    /// SSH wire field: a 4-byte big-endian length, then the bytes. BitConverter writes host byte
    /// order, and Reverse turns a little-endian host's order into big-endian.
    /// </summary>
    private static byte[] Field(byte[] value) =>
        BitConverter.GetBytes(value.Length).Reverse().Concat(value).ToArray();

    // An SSH mpint is signed: a leading zero keeps a set top bit positive.
    private static byte[] Mpint(byte[] unsigned) =>
        Field(unsigned[0] >= 0x80 ? new byte[] { 0 }.Concat(unsigned).ToArray() : unsigned);

    [Fact]
    public void An_rsa_sha2_256_host_key_signature_is_verified_with_sha_256()
    {
        using var rsa = RSA.Create(2048);
        var key = rsa.ExportParameters(false);
        // Key blob in SSH order: algorithm name, then exponent, then modulus.
        byte[] hostKey = Field(Encoding.ASCII.GetBytes("ssh-rsa")).Concat(Mpint(key.Exponent)).Concat(Mpint(key.Modulus)).ToArray();
        byte[] exchangeHash = Encoding.ASCII.GetBytes("exchange hash");
        // Signature blob: the algorithm name, then a PKCS#1 v1.5 SHA-256 signature of the exchange
        // hash.
        byte[] signature = Field(Encoding.ASCII.GetBytes("rsa-sha2-256"))
            .Concat(Field(rsa.SignData(exchangeHash, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))).ToArray();
        var connection = new ConnectionInfo("localhost", "user", new PasswordAuthenticationMethod("user", "password"));

        RsaSha256Util.SetupConnection(connection);

        // The registered entry is a factory from key blob to key. Verification succeeds only if
        // that key hashes with SHA-256.
        Assert.True(connection.HostKeyAlgorithms["rsa-sha2-256"](hostKey).VerifySignature(exchangeHash, signature));
    }
}
