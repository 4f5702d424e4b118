/*
 * Extension and static helpers for Vector2: approximate orthogonality, parallelism and
 * orthonormality tests built on the dot product, plus projection, reflection about a normal,
 * rotation in the XY plane, and widening to Vector3 or Vector4 with zero-filled extra components.
 * Every method is pure and returns a new value. The approximate tests rely on Mathf.Approximately,
 * and AreOrthonormal reuses IsOrthogonalTo after checking both lengths.
 */
using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine {
  public static class Vector2Extensions {

    /// <summary>Determines whether this instance is orthogonal to another vector.</summary>
    /// <param name="v1">This instance.</param>
    /// <param name="v2">Another vector.</param>
    /// <returns>True if both vectors are orthogonal to each other, otherwise false.</returns>
    public static bool IsOrthogonalTo( this Vector2 v1, Vector2 v2 ) {
      return Mathf.Approximately( Vector2.Dot( v1, v2 ), 0f );
    }

    /// <summary>Determines whether this instance is parallel to another vector.</summary>
    /// <param name="v1">This instance.</param>
    /// <param name="v2">Another vector.</param>
    /// <returns>True if both vectors are parallel to each other, otherwise false.</returns>
    public static bool IsParallelTo( this Vector2 v1, Vector2 v2 ) {
      // The absolute dot product of the unit directions is 1 exactly when they point the same or
      // the opposite way; e.g. (2,0) and (-4,0) give |-1| = 1 and return true.
      return Mathf.Approximately( Mathf.Abs( Vector2.Dot( v1.normalized, v2.normalized ) ), 1f );
    }

    /// <summary>Projects this instance on another vector.</summary>
    /// <param name="v1">This instance.</param>
    /// <param name="v2">Another vector.</param>
    /// <returns>A new vector which represents the projection of this instance on the other vector.</returns>
    public static Vector2 ProjectOn( this Vector2 v1, Vector2 v2 ) {
      // The unit direction of v2 is scaled by the scalar projection, the dot product with that
      // unit direction; e.g. v1 = (3,4) and v2 = (2,0) give (3,0).
      return v2.normalized * Vector2.Dot( v1, v2.normalized );
    }

    /// <summary>Reflects this instance by casting it on a surface defined by the given normal.</summary>
    /// <param name="v">This instance.</param>
    /// <param name="normal">The normal.</param>
    /// <returns>A new vector which represents this vector when reflected by the given surface.</returns>
    public static Vector2 ReflectOn( this Vector2 v, Vector2 normal ) {
      // Normalizing first makes the formula v - 2(v·n)n independent of the normal's length; e.g. v
      // = (1,-1) and normal = (0,2) give n = (0,1), v·n = -1 and a result of (1,1).
      Vector2 unitNormal = normal.normalized;
      return v - 2f * Vector2.Dot( v, unitNormal ) * unitNormal;
    }

    /// <summary>Rotates this vector by a certain amount of degrees.</summary>
    /// <param name="v">The vector to rotate.</param>
    /// <param name="angle">The amount of degrees to rotate the vector by.</param>
    /// <returns>A new vector which is the given vector rotated by the given amount of degrees.</returns>
    public static Vector2 Rotate( this Vector2 v, float angle ) {
      // The vector is lifted to z = 0 and turned about the Z axis by angle degrees, and z stays 0
      // so casting back loses nothing; e.g. (1,0) rotated by 90 gives about (0,1).
      return (Vector2) ( Quaternion.AngleAxis( angle, Vector3.forward ) * (Vector3) v );
    }

    /// <summary>Gets a Vector3 with the same X and Y values of this vector and a Z value of 0.</summary>
    /// <param name="v">The original vector.</param>
    /// <returns>A new vector based on the original vector's, X and Y values with a Z value of 0.</returns>
    public static Vector3 ToVector3( this Vector2 v ) {
      return new Vector3( v.x, v.y, 0f );
    }

    /// <summary>Gets a Vector4 with the same X and Y values of this vector and Z and W values of 0.</summary>
    /// <param name="v">The original vector.</param>
    /// <returns>A new vector based on the original vector's, X and Y values with Z and W values of 0.</returns>
    public static Vector4 ToVector4( this Vector2 v ) {
      return new Vector4( v.x, v.y, 0f, 0f );
    }

    /// <summary>Determines whether a pair of vectors are orthonormal.</summary>
    /// <param name="v1">The first vector.</param>
    /// <param name="v2">The second vector.</param>
    /// <returns>True if both vectors are orthonormal, otherwise false.</returns>
    public static bool AreOrthonormal( Vector2 v1, Vector2 v2 ) {
      return Mathf.Approximately( v1.magnitude, 1f )
          && Mathf.Approximately( v2.magnitude, 1f )
          && IsOrthogonalTo( v1, v2 );
    }
  }
}
