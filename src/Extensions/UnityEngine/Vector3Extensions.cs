/*
 * Vector3 counterparts of the Vector2 helpers: dot-product tests for orthogonality and
 * parallelism, an orthonormal-pair check that combines unit length with orthogonality, and
 * conversions to Vector2 or Vector4. Every method is pure and returns a new value.
 */
using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine {

  public static class Vector3Extensions {

    /// <summary>Determines whether this instance is orthogonal to another vector.</summary>
    /// <param name="v1">This instance.</param>
    /// <param name="v2">Another vector.</param>
    /// <returns>True if both vectors are orthogonal to each other, otherwise false.</returns>
    public static bool IsOrthogonalTo( this Vector3 v1, Vector3 v2 ) {
      return Mathf.Approximately( Vector3.Dot( v1, v2 ), 0f );
    }

    /// <summary>Determines whether this instance is parallel to another vector.</summary>
    /// <param name="v1">This instance.</param>
    /// <param name="v2">Another vector.</param>
    /// <returns>True if both vectors are parallel to each other, otherwise false.</returns>
    public static bool IsParallelTo( this Vector3 v1, Vector3 v2 ) {
      // An absolute dot product of the unit directions of about 1 means the same or the opposite
      // direction, e.g. (0,0,3) and (0,0,-1) return true.
      return Mathf.Approximately( Mathf.Abs( Vector3.Dot( v1.normalized, v2.normalized ) ), 1f );
    }

    /// <summary>Gets a Vector2 with the same X and Y values of this vector.</summary>
    /// <param name="v">The original vector.</param>
    /// <returns>A new vector based on the original vector's X and Y values.</returns>
    public static Vector2 ToVector2( this Vector3 v ) {
      // Drops z, so (1,2,3) becomes (1,2).
      return new Vector2( v.x, v.y );
    }

    /// <summary>
    /// Gets a Vector4 with the same X, Y and Z values of this vector and a W value of 0.
    /// </summary>
    /// <param name="v">The original vector.</param>
    /// <returns>A new vector based on the original vector's, X, Y and Z values with a W value of 0.</returns>
    public static Vector4 ToVector4( this Vector3 v ) {
      return new Vector4( v.x, v.y, v.z, 0f );
    }

    /// <summary>
    /// Determines whether a pair of vectors are orthonormal.
    /// </summary>
    /// <param name="v1">The first vector.</param>
    /// <param name="v2">The second vector.</param>
    /// <returns>True if both vectors are orthonormal, otherwise false.</returns>
    public static bool AreOrthonormal( Vector3 v1, Vector3 v2 ) {
      // Both lengths must be about 1 before the orthogonality test is reached, because && stops at
      // the first false check.
      return Mathf.Approximately( v1.magnitude, 1f )
          && Mathf.Approximately( v2.magnitude, 1f )
          && IsOrthogonalTo( v1, v2 );
    }
  }
}
