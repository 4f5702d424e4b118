using System;

using UnityEngine;

using BRANOLIO.Extensions.System;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity Mathf struct
	/// </summary>
	public static class MathfExtensions
	{
		/// <summary>
		/// Returns the angle between two vectors accounting for an axis of rotation
		/// </summary>
		/// <param name="v1">First vector</param>
		/// <param name="v2">Second vector</param>
		/// <param name="normal">Axis of rotation from first vector and second vector</param>
		public static float Angle(Vector3 v1, Vector3 v2, Vector3 normal)
		{
			float angle = Mathf.Atan2(Vector3.Dot(normal, Vector3.Cross(v1, v2)), Vector3.Dot(v1, v2)) * Mathf.Rad2Deg;
			while (angle <= -180) angle += 360; while (angle > 180) angle -= 360;
			return angle;
		}

		/// <summary>
		/// Clamps an angle within a specified range
		/// </summary>
		/// <param name="angle">Angle to be clamped</param>
		/// <param name="from">Minimum bounds for the range</param>
		/// <param name="to">Maximum bounds for the range</param>
		public static float ClampAngle(float angle, float from, float to)
		{
			var normalizedAngle = NormalizeAngle(angle);
			var normalizedFrom = NormalizeAngle(from);
			var normalizedTo = NormalizeAngle(to);

			if (normalizedFrom <= normalizedTo)
			{
				if (normalizedAngle.IsBetween(normalizedFrom, normalizedTo)) return normalizedAngle;
				return GetNearestAngle(normalizedAngle, new float[] { normalizedFrom, normalizedTo });
			}
			else
			{
				if (!normalizedAngle.IsBetween(normalizedFrom, normalizedTo, false)) return normalizedAngle;
				return GetNearestAngle(normalizedAngle, new float[] { normalizedFrom, normalizedTo });
			}
		}

		/// <summary>
		/// Gets the closest matching angle from a list of angles
		/// </summary>
		/// <param name="angle">Angle to find the closest match for</param>
		/// <param name="candidates">Array of angles to find the closest match in</param>
		public static float GetNearestAngle(float angle, params float[] candidates)
		{
			if (candidates == null || candidates.Length == 0) throw new ArgumentNullException("candidates");

			angle = NormalizeAngle(angle);
			float minimumAngle = float.PositiveInfinity;
			float nearestAngle = float.NaN;

			foreach (var candidate in candidates)
			{
				var normalizedCandidate = NormalizeAngle(candidate);
				float diff = Mathf.Abs(angle - normalizedCandidate);
				if (diff > 180.0f) diff = 360.0f - diff;
				if (diff < minimumAngle)
				{
					nearestAngle = candidate;
					minimumAngle = diff;
				}
			}

			return nearestAngle;
		}

		/// <summary>
		/// Normalizes an angle from 0 to 360
		/// </summary>
		/// <param name="angle">Angle to be normalized</param>
		public static float NormalizeAngle(float angle)
		{
			while (angle < 0) angle += 360;
			while (angle > 360) angle -= 360;
			return angle;
		}

		/// <summary>
		/// Normalizes an Euler angle const from 0 to 360
		/// </summary>
		/// <param name="eulerAngles">Euler angle const</param>
		public static Vector3 NormalizeAngles(Vector3 eulerAngles)
		{
			return new Vector3(NormalizeAngle(eulerAngles.x), NormalizeAngle(eulerAngles.y), NormalizeAngle(eulerAngles.z));
		}

		/// <summary>
		/// Normalizes an angle from -180 to 180
		/// </summary>
		/// <param name="angle">Angle to be normalized</param>
		public static float NormalizeAngle180(float angle)
		{
			while (angle <= -180) angle += 360;
			while (angle > 180) angle -= 360;
			return angle;
		}
		
		/// <summary>
		/// Normalizes an Euler angle const from -180 to 180
		/// </summary>
		/// <param name="eulerAngles">Euler angle const</param>
		public static Vector3 NormalizeAngles180(Vector3 eulerAngles)
		{
			return new Vector3(NormalizeAngle180(eulerAngles.x), NormalizeAngle180(eulerAngles.y), NormalizeAngle180(eulerAngles.z));
		}
	}
}
