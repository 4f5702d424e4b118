/*
 * Vector4 helpers: an approximate orthogonality test on the four-component dot product, an
 * orthonormal-pair check that also requires unit lengths, and conversions that drop trailing
 * components. All methods are pure.
 */
using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine {

  public static class Vector4Extensions {

    /// <summary>Determines whether this instance is orthogonal to another vector.</summary>
    /// <param name="v1">This instance.</param>
    /// <param name="v2">Another vector.</param>
    /// <returns>True if both vectors are orthogonal to each other, otherwise false.</returns>
    public static bool IsOrthogonalTo( this Vector4 v1, Vector4 v2 ) {
      return Mathf.Approximately( Vector4.Dot( v1, v2 ), 0f );
    }

    /// <summary>Gets a Vector2 with the same X and Y values of this vector.</summary>
    /// <param name="v">The original vector.</param>
    /// <returns>A new vector based on the original vector's X and Y values.</returns>
    public static Vector2 ToVector2( this Vector4 v ) {
      // Keeps only x and y, discarding z and w, so (1,2,3,4) becomes (1,2).
      return new Vector2( v.x, v.y );
    }

    /// <summary>Gets a Vector3 with the same X, Y and Z values of this vector.</summary>
    /// <param name="v">The original vector.</param>
    /// <returns>A new vector based on the original vector's X, Y and Z values.</returns>
    public static Vector3 ToVector3( this Vector4 v ) {
      return new Vector3( v.x, v.y, v.z );
    }

    /// <summary>Determines whether a pair of vectors are orthonormal.</summary>
    /// <param name="v1">The first vector.</param>
    /// <param name="v2">The second vector.</param>
    /// <returns>True if both vectors are orthonormal, otherwise false.</returns>
    public static bool AreOrthonormal( Vector4 v1, Vector4 v2 ) {
      // Magnitude covers all four components, so (0,0,0,1) counts as unit length.
      return Mathf.Approximately( v1.magnitude, 1f )
          && Mathf.Approximately( v2.magnitude, 1f )
          && IsOrthogonalTo( v1, v2 );
    }
  }
}
