using System;
using System.Globalization;
using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity Color32 class
	/// </summary>
	public static class Color32Extensions
	{
		#region Fields
		private static readonly string InvalidHexadecimalStringMessage = "Invalid hexadecimal string";
		private static readonly string InvalidHexadecimalStringParameter = "hex";
		#endregion
		
		/// <summary>
		/// Provides the hexadecimal string representation of an RGB color (6 digits)
		/// </summary>
		/// <param name="color">Color32 instance</param>
		public static string RgbToHex(this Color32 color)
		{
			return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
		}

		/// <summary>
		/// Provides the hexadecimal string representation of an RGBA color (8 digits)
		/// </summary>
		/// <param name="color">Color32 instance</param>
		public static string RgbaToHex(this Color32 color)
		{
			return RgbToHex(color) + color.a.ToString("X2");
		}
		
		/// <summary>
		/// Provides a Color from a hexadecimal string representation
		/// </summary>
		/// <param name="hex">Hexadecimal string (6 or 8 digits)</param>
		public static Color32 Parse(string hex)
		{
			// remove leading '#', if exists
			if (hex.StartsWith("#"))
			{
				hex = hex.Substring(1);
			}

			if (hex.Length == 6 || hex.Length == 8)
			{
				// parse RGB
				try
				{
					byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
					byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
					byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
					
					// parse A
					byte a = 255;
					if (hex.Length == 8)
					{
						a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
					}
					
					return new Color32(r, g, b, a);
				}
				catch (Exception e)
				{
					throw new ArgumentException(InvalidHexadecimalStringMessage, InvalidHexadecimalStringParameter, e);
				}
			}

			throw new ArgumentException(InvalidHexadecimalStringMessage, InvalidHexadecimalStringParameter);
		}
	}
}
