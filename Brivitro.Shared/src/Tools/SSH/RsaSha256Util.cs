using System;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Security;

namespace Brivitro.Shared.Tools.SSH
{
    public static class RsaSha256Util
    {
        public static void SetupConnection(ConnectionInfo connection)
        {
            // Adds or replaces the factory for this host key algorithm name. Each call of the
            // factory creates a new RsaWithSha256SignatureKey, whose public part is read from the host key data.
            connection.HostKeyAlgorithms["rsa-sha2-256"] = (data) => new KeyHostAlgorithm("rsa-sha2-256", new RsaWithSha256SignatureKey(BigInteger.Zero, BigInteger.Zero, BigInteger.Zero, BigInteger.Zero, BigInteger.Zero, BigInteger.Zero), data);
        }

        /// <summary>
        /// A null file or null Key throws. Non-RSA keys are returned as the same instance, and RSA
        /// keys are rebuilt from their parameters into a new file so that signing uses SHA-256.
        /// </summary>
        public static PrivateKeyFile ConvertToKeyWithSha256Signature(PrivateKeyFile keyFile)
        {
            if (keyFile == null) throw new ArgumentNullException(nameof(keyFile));
            if (keyFile.Key == null) throw new ArgumentNullException(nameof(keyFile.Key));

            if (keyFile.Key is not RsaKey rsaKey)
            {
                return keyFile;
            }

            return new PrivateKeyFile(new RsaWithSha256SignatureKey(rsaKey.Modulus, rsaKey.Exponent, rsaKey.D, rsaKey.P, rsaKey.Q, rsaKey.InverseQ));
        }
    }
}
