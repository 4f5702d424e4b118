/*
 * Moves a Rigidbody by writing its Transform position and rotation, then replacing its linear and
 * angular velocity.
 */
using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
    public static class RigidbodyExtensions
    {
        public static void Teleport(this Rigidbody rigidbody, Vector3 position, Quaternion rotation)
        {
            // The shorter overload passes zero for both velocities, so the body arrives at rest.
            rigidbody.Teleport(position, rotation, Vector3.zero, Vector3.zero);
        }
        public static void Teleport(this Rigidbody rigidbody, Vector3 position, Quaternion rotation, Vector3 velocity, Vector3 angularVelocity)
        {
            rigidbody.transform.position = position;
            rigidbody.transform.rotation = rotation;
            rigidbody.velocity = velocity;
            rigidbody.angularVelocity = angularVelocity;
        }
    }
}
