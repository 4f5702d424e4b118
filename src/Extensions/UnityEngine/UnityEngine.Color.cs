using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity Color and Color32 classes
	/// </summary>
	public static class ColorExtensions
	{
		/// <summary>
		/// Provides the hexadecimal string representation of an RGB color (6 digits)
		/// </summary>
		/// <param name="color">Color32 instance</param>
		public static string RgbToHex(this	Color color)
		{
			return Color32Extensions.RgbToHex(color);
		}

		/// <summary>
		/// Provides the hexadecimal string representation of an RGBA color (8 digits)
		/// </summary>
		/// <param name="color">Color32 instance</param>
		public static string RgbaToHex(this Color color)
		{
			return Color32Extensions.RgbaToHex(color);
		}
		
		/// <summary>
		/// Provides a Color from a hexadecimal string representation
		/// </summary>
		/// <param name="hex">Hexadecimal string (6 or 8 digits)</param>
		/// <remarks>The returned color will be an RGBA color with a precision of one byte for each channel</remarks>
		public static Color Parse(string hex)
		{
			return Color32Extensions.Parse(hex);
		}
	}
}
