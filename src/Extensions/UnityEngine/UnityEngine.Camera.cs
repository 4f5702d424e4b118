using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity Camera class
	/// </summary>
	public static class CameraExtensions
	{
		/// <summary>
		/// Draws a visual representation of the camera in the scene view using the camera Gizmo color
		/// </summary>
		/// <param name="camera">Camera instance</param>
		public static void DrawCameraGizmo(this Camera camera)
		{
			camera.DrawCameraGizmo(Gizmos.color);
		}

		/// <summary>
		/// Draws a visual representation of the camera in the scene view using the specified color
		/// </summary>
		/// <param name="camera">Camera instance</param>
		/// <param name="color">Color to be used</param>
		public static void DrawCameraGizmo(this Camera camera, Color color)
		{
			float nearDist = camera.nearClipPlane;
			float farDist = camera.farClipPlane;

			Vector3 nearTopLeft     = camera.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, nearDist));
			Vector3 farTopLeft      = camera.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, farDist));

			Vector3 nearTopRight    = camera.ViewportToWorldPoint(new Vector3(1.0f, 1.0f, nearDist));
			Vector3 farTopRight     = camera.ViewportToWorldPoint(new Vector3(1.0f, 1.0f, farDist));

			Vector3 nearBottomLeft  = camera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, nearDist));
			Vector3 farBottomLeft   = camera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, farDist));

			Vector3 nearBottomRight = camera.ViewportToWorldPoint(new Vector3(1.0f, 0.0f, nearDist));
			Vector3 farBottomRight  = camera.ViewportToWorldPoint(new Vector3(1.0f, 0.0f, farDist));

			Color oldColor = Gizmos.color;
			Gizmos.color = color;

			// Near Quad
			Gizmos.DrawLine( nearTopLeft, nearTopRight );
			Gizmos.DrawLine( nearTopRight, nearBottomRight );
			Gizmos.DrawLine( nearBottomRight, nearBottomLeft );
			Gizmos.DrawLine( nearBottomLeft, nearTopLeft );

			// Far Quad
			Gizmos.DrawLine( farTopLeft, farTopRight );
			Gizmos.DrawLine( farTopRight, farBottomRight );
			Gizmos.DrawLine( farBottomRight, farBottomLeft );
			Gizmos.DrawLine( farBottomLeft, farTopLeft );

			// Connecting lines
			Gizmos.DrawLine( nearTopLeft, farTopLeft );
			Gizmos.DrawLine( nearTopRight, farTopRight );
			Gizmos.DrawLine( nearBottomLeft, farBottomLeft );
			Gizmos.DrawLine( nearBottomRight, farBottomRight );

			Gizmos.color = oldColor;
		}

		/// <summary>
		/// Draws the camera plane at a specified distance with the camera Gizmo color
		/// </summary>
		/// <param name="camera">Camera instance</param>
		/// <param name="planeDistance">Distance to draw the plane from the camera</param>
		public static void DrawCameraPlaneGizmo(this Camera camera, float planeDistance)
		{
			camera.DrawCameraPlaneGizmo(planeDistance, Gizmos.color);
		}

		/// <summary>
		/// Draws the camera plane at a specified distance with a specified color
		/// </summary>
		/// <param name="camera">Camera instance</param>
		/// <param name="planeDistance">Distance to draw the plane from the camera</param>
		/// <param name="color">Color to be used</param>
		public static void DrawCameraPlaneGizmo(this Camera camera, float planeDistance, Color color)
		{
			if (planeDistance > 0)
			{
				Color oldColor = Gizmos.color;
				Gizmos.color = color;
				Vector3 topLeft     = camera.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, planeDistance));
				Vector3 topRight    = camera.ViewportToWorldPoint(new Vector3(1.0f, 1.0f, planeDistance));
				Vector3 bottomLeft  = camera.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, planeDistance));
				Vector3 bottomRight = camera.ViewportToWorldPoint(new Vector3(1.0f, 0.0f, planeDistance));

				Gizmos.DrawLine(topLeft, topRight);
				Gizmos.DrawLine(topRight, bottomRight);
				Gizmos.DrawLine(bottomRight, bottomLeft);
				Gizmos.DrawLine(bottomLeft, topLeft);

				Gizmos.color = oldColor;
			}
		}

		/// <summary>
		/// Sets the camera's frustum asymmetrically
		/// </summary>
		/// <param name="camera">Camera instance</param>
		/// <param name="left">Left vertical clipping plane coffeicient</param>
		/// <param name="right">Right vertical clipping plane coffeicient</param>
		/// <param name="top">Top horizontal clipping plane coffeicient</param>
		/// <param name="bottom">Bottom horizontal clipping plane coffeicient</param>
		/// <param name="near">Near clipping plane distamce</param>
		/// <param name="far">Far clipping plane distance</param>
		public static void SetAsymmetricFrustum(this Camera camera, float left, float right, float top, float bottom, float near, float far)
		{
			camera.projectionMatrix = CalculateAsymmetricFrustumProjection(left, right, top, bottom, near, far);
		}

		/// <summary>
		/// Calculates the camera's frustum projection asymmetrically
		/// </summary>
		/// <param name="left">Left vertical clipping plane coffeicient</param>
		/// <param name="right">Right vertical clipping plane coffeicient</param>
		/// <param name="top">Top horizontal clipping plane coffeicient</param>
		/// <param name="bottom">Bottom horizontal clipping plane coffeicient</param>
		/// <param name="near">Near clipping plane distamce</param>
		/// <param name="far">Far clipping plane distance</param>
		public static Matrix4x4 CalculateAsymmetricFrustumProjection(float left, float right, float top, float bottom, float near, float far)
		{
			float x = ( 2.0f * near ) / ( right - left );
			float y = ( 2.0f * near ) / ( top - bottom );

			float a = ( right + left ) / ( right - left );
			float b = ( top + bottom ) / ( top - bottom );
			float c = -(far + near) / (far - near);
			float d = -(2.0f * far * near) / (far - near);
			float e = -1.0f;

			Matrix4x4 m = new Matrix4x4();

			m[0, 0] = x;    m[0, 1] = 0.0f; m[0, 2] = a;     m[0, 3] = 0.0f;
			m[1, 0] = 0.0f; m[1, 1] = y;    m[1, 2] = b;     m[1, 3] = 0.0f;
			m[2, 0] = 0.0f; m[2, 1] = 0.0f; m[2, 2] = c;     m[2, 3] = d;
			m[3, 0] = 0.0f; m[3, 1] = 0.0f; m[3, 2] = e;     m[3, 3] = 0.0f;

			return m;
		}
	}
}
