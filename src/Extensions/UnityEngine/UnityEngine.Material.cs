using System;
using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity Material class
	/// </summary>
	public static class MaterialfExtensions
	{
		/// <summary>
		/// Safely sets a shader property only if a shader has the property
		/// </summary>
		/// <param name="m">Material instance</param>
		/// <param name="property">Property to set</param>
		/// <param name="value">Property value</param>
		public static void SetProperty(this Material m, string property, object value)
		{
			if (m.HasProperty(property))
			{
				if (value is float) m.SetFloat(property, (float)value);
				else if (value is ComputeBuffer) m.SetBuffer(property, (ComputeBuffer)value);
				else if (value is Color) m.SetColor(property, (Color)value);
				else if (value is Matrix4x4) m.SetMatrix(property, (Matrix4x4)value);
				else if (value is Texture) m.SetTexture(property, (Texture)value);
				else if (value is Vector4) m.SetVector(property, (Vector4)value);
				else throw new ArgumentException(String.Format("Unexpected type for {0}: {1}", property, value.GetType()));
			}
		}
	}
}
