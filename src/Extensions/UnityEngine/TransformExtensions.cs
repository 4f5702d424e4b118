/*
 * Sets a Transform's world position and rotation in one call, position first.
 */
using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
    public static class TransformExtensions
    {
        public static void Teleport(this Transform transform, Vector3 position, Quaternion rotation)
        {
            transform.position = position;
            transform.rotation = rotation;
        }
    }
}
