/*
 * Wraps the BouncyCastle SHA-224 digest in the HashAlgorithm base class, so bytes passed to
 * HashCore build up in one digest object and HashFinal writes out the result.
 */
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto.Digests;

namespace indivpas
{
    /// <summary>
    /// .NET Framework に無い SHA224 を BouncyCastle で補う HashAlgorithm
    /// </summary>
    public class SHA224 : HashAlgorithm
    {
        private Sha224Digest sha224 = new Sha224Digest();

        public SHA224()
        {
            // HashSizeValue counts bits, so 224 matches the 28-byte array that HashFinal returns.
            HashSizeValue = 224;
        }

        public override void Initialize()
        {
            sha224.Reset();
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            sha224.BlockUpdate(array, ibStart, cbSize);
        }

        protected override byte[] HashFinal()
        {
            var result = new byte[sha224.GetDigestSize()];
            sha224.DoFinal(result, 0);
            return result;
        }
    }
}
