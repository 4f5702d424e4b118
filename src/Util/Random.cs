/*
 * Two byte sources that derive from RandomBase and override NextBytes to fill a caller's buffer:
 * CryptoRandom draws from the cryptographic generator, while Random wraps a seeded System.Random,
 * so equal seeds give equal bytes. Any bufferSize passes straight to the RandomBase constructor.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BRANOLIO.Util
{
    /// <summary>
    /// The cryptography random
    /// </summary>
    public class CryptoRandom : RandomBase
    {
        protected RNGCryptoServiceProvider _random;

        public CryptoRandom() : base()
        {
            this._random = new RNGCryptoServiceProvider();
        }

        public CryptoRandom(int bufferSize) : base(bufferSize)
        {
            this._random = new RNGCryptoServiceProvider();
        }

        public override void NextBytes(byte[] buff)
        {
            // Fills every element of buff, so the buffer's length sets how many bytes are drawn.
            this._random.GetBytes(buff);
        }
    }

    /// <summary>
    /// The System random
    /// </summary>
    public class Random : RandomBase, IRandom
    {
        protected System.Random _random;

        /// <summary>
        /// Uses RandomBase's parameterless constructor, unlike the overload below.
        /// </summary>
        public Random(int seed)
        {
            this._random = new System.Random(seed);
        }

        public Random(int seed, int bufferSize) : base(bufferSize)
        {
            this._random = new System.Random(seed);
        }

        public override void NextBytes(byte[] buff)
        {
            this._random.NextBytes(buff);
        }
    }
}
