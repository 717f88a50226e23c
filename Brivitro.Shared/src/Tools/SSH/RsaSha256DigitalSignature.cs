/*
 * Provides the SSH.NET signature object for RSA keys using SHA-256 digests. The base
 * CipherDigitalSignature is given the SHA-256 object identifier and an RsaCipher over the key, and
 * it calls Hash to obtain the digest it signs or verifies. Dispose releases the hash instance held
 * by this object.
 */
using System;
using System.Security.Cryptography;
using Renci.SshNet.Common;
using Renci.SshNet.Security.Cryptography;
using Renci.SshNet.Security.Cryptography.Ciphers;

namespace Brivitro.Shared.Tools.SSH
{
    public class RsaSha256DigitalSignature : CipherDigitalSignature, IDisposable
    {
        /// <summary>
        /// One SHA-256 instance is reused for every Hash call. Dispose sets it to null, so Hash
        /// must not be called after disposal.
        /// </summary>
        private HashAlgorithm hash;
        private bool isDisposed;
        public RsaSha256DigitalSignature(RsaWithSha256SignatureKey rsaKey) : base(new ObjectIdentifier(new ulong[] { 2, 16, 840, 1, 101, 3, 4, 2, 1 }), new RsaCipher(rsaKey))
        {
            this.hash = SHA256.Create();
        }
        protected override byte[] Hash(byte[] input)
        {
            return this.hash.ComputeHash(input);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the hash and marks the object disposed. A call from the
        /// finalizer with false changes nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.isDisposed)
            {
                if (disposing)
                {
                    if (this.hash != null)
                    {
                        this.hash.Dispose();
                        this.hash = null;
                    }

                    this.isDisposed = true;
                }
            }
        }

        ~RsaSha256DigitalSignature()
        {
            this.Dispose(false);
        }
    }
}
