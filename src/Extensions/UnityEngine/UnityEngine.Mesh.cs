using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity Mesh class
	/// </summary>
	public static class MeshExtensions
	{
		/// <summary>
		/// Creates a quad with a default scale (1, 1)
		/// </summary>
		public static Mesh CreateQuad()
		{
			return CreateQuad(Vector2.one);
		}

		/// <summary>
		/// Creates a quad with a specified scale
		/// </summary>
		/// <param name="scale">Scale of the quad</param>
		public static Mesh CreateQuad(Vector2 scale)
		{
			return new Mesh()
			{
				vertices  = new Vector3[]{ new Vector3(0.5f * scale.x, 0.5f * scale.y, 0), 
                                           new Vector3(0.5f * scale.x, -0.5f * scale.y, 0),
                                           new Vector3(-0.5f * scale.x, 0.5f * scale.y, 0),
                                           new Vector3(-0.5f * scale.x, -0.5f * scale.y, 0) },
				uv        = new Vector2[]{ new Vector2(1,1), new Vector2(1,0), new Vector2(0,1), new Vector2(0,0) },
				triangles = new int[]{ 0, 1, 2, 2, 1, 3 }
			};
		}
	}
}
