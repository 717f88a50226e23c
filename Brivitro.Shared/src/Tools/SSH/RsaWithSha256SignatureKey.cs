/*
 * Defines an SSH.NET RSA key whose signing and verification go through RsaSha256DigitalSignature,
 * and whose algorithm name is reported as rsa-sha2-256.
 */
using System.Security.Cryptography;
using Renci.SshNet.Common;
using Renci.SshNet.Security;
using Renci.SshNet.Security.Cryptography;
using Renci.SshNet.Security.Cryptography.Ciphers;

namespace Brivitro.Shared.Tools.SSH
{
    public class RsaWithSha256SignatureKey : RsaKey
    {
        public RsaWithSha256SignatureKey(BigInteger modulus, BigInteger exponent, BigInteger d, BigInteger p, BigInteger q, BigInteger inverseQ) : base(modulus, exponent, d, p, q, inverseQ) { }
        public RsaWithSha256SignatureKey() { }
        private RsaSha256DigitalSignature digitalSignature;

        protected override DigitalSignature DigitalSignature
        {
            get
            {
                // Built on first access and then cached, so one SHA-256 signer over this key's
                // parameters serves every later signature made with this key.
                if (digitalSignature == null)
                {
                    digitalSignature = new RsaSha256DigitalSignature(this);
                }
                return this.digitalSignature;
            }
        }

        public override string ToString()
        {
            return "rsa-sha2-256";
        }
    }
}
