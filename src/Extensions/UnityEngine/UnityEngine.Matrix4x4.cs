using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity Matrix4x4 struct
	/// </summary>
	public static class Matrix4x4Extensions
	{
		/// <summary>
		/// Derives a rotation from a 4x4 matrix
		/// </summary>
		/// <param name="m">Matrix instance</param>
		public static Quaternion ToQuaternion(this Matrix4x4 m)
		{
			return Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
		}
	}
}
