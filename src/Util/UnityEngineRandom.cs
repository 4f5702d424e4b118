/*
 * RandomBase whose bytes come from UnityEngine.Random under its own seed. Setting Seed, which both
 * constructors do, fills the buffer at once. Each NextBytes call swaps the stored seed into the
 * global Random.seed and draws one value per byte. It then keeps the resulting Random.seed for the
 * next fill and puts back the global value it found.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace BRANOLIO.Util {
  /// <summary>
  /// An <see cref="IRandom"/> implementation that relies on the <see cref="UnityEngine.Random"/> class.
  /// </summary>
  public class UnityEngineRandom: RandomBase, IRandom {
    /// <summary>Backing field for <see cref="Seed"/>.</summary>
    private int _seed;

    /// <summary>
    /// Initializes a new instance of the <see cref="UnityEngineRandom"/> class with the default buffer size.
    /// </summary>
    /// <param name="seed">The seed passed to <see cref="Seed"/>.</param>
    public UnityEngineRandom( int seed ): base() {
      // base() takes the default 1024-byte buffer; the Seed assignment then fills it, so the first
      // read does not trigger a refill.
      Seed = seed;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UnityEngineRandom"/> class with a custom buffer size.
    /// </summary>
    /// <param name="seed">The seed passed to <see cref="Seed"/>.</param>
    /// <param name="bufferSize">The buffer size for the random values.</param>
    public UnityEngineRandom( int seed, int bufferSize ) : base( bufferSize ) {
      Seed = seed;
    }

    /// <summary>
    /// Gets or sets the seed for UnityEngine.Random.
    /// Setting this will affect the sequence of operations in UnityEngine.Random.
    /// </summary>
    /// <remarks>
    /// Seting this will fill the buffer with new random values.
    /// </remarks>
    public int Seed {
      get { return _seed; }
      // _seed is overwritten at the end of every fill, so Seed reads the value left by the last
      // fill rather than necessarily the one assigned.
      set {
        // Save the seed
        _seed = value;
        // By default, the buffer is not filled on object creation,
        // and Seed's default value is 0.
        FillBuffer();
      }
    }

    /// <summary>Fills the buffer with random bytes.</summary>
    /// <param name="buffer">The private array that will be filled with values.</param>
    public override void NextBytes( Byte[] buffer ) {
      if ( buffer == null ) {
        throw new ArgumentNullException( "buffer" );
      }

      // Save the current global seed flow
      int seed = UnityEngine.Random.seed;
      // Replace it with this class seed
      UnityEngine.Random.seed = _seed;
      // Random.Range with int bounds excludes the upper one, so each byte is 0 to 255.
      for ( int idx = 0; idx < buffer.Length; ++idx ) {
        // Unity does not seem to give the option
        // of filling up a byte array with random values.
        // 0-256, because Random.Range's maxValue
        // is exclusive
        buffer[ idx ] = (byte) UnityEngine.Random.Range( 0, byte.MaxValue + 1 );
      }
      // Save the seed so it can be re-used later
      _seed = UnityEngine.Random.seed;
      // Return the Unity seed to the original value
      UnityEngine.Random.seed = seed;
    }
  }
}
