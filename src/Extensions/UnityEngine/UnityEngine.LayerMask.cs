using System.Collections.Generic;

using UnityEngine;

namespace BRANOLIO.Extensions.UnityEngine
{
	/// <summary>
	/// Provides functions that extend the Unity LayerMask struct
	/// </summary>
	public static class LayerMaskExtensions
	{
		#region Fields
		public static int AllLayers = -1;
		public static LayerMask All = LayerMaskExtensions.Parse(AllLayers);
		public static int None = 0;
		#endregion
		
		/// <summary>
		/// Combines a LayerMask with another layer (bitwise OR operation)
		/// </summary>
		/// <param name="layerMask">LayerMask instance</param>
		/// <param name="other">Layer to be combined with the LayerMask</param>
		public static LayerMask Combine(this LayerMask layerMask, LayerMask other)
		{
			return layerMask | other;
		}

		/// <summary>
		/// Gets the name of the first layer in the layer mask
		/// </summary>
		/// <param name="layerMask">LayerMask instance</param>
		public static string GetName(this LayerMask layerMask)
		{
			int layer = 0;
			while (layer < 32 && (layerMask.value & (1 << layer)) == 0) layer++;
			return LayerMask.LayerToName(layer);
		}

		/// <summary>
		/// Returns a new LayerMask with only the layers from this LayerMask and another
		/// </summary>
		/// <param name="layerMask">LayerMask instance</param>
		/// <param name="other">LayerMask to intersect with</param>
		public static LayerMask Intersect(this LayerMask layerMask, LayerMask other)
		{
			return layerMask & other;
		}

		/// <summary>
		/// Inverts a selected LayerMask
		/// </summary>
		/// <param name="layerMask">LayerMask instance</param>
		public static LayerMask Invert(this LayerMask layerMask)
		{
			return ~layerMask;
		}

		/// <summary>
		/// Returns a new LayerMask specifying only a layer
		/// </summary>
		/// <param name="layer">Layer to be specified in the mask</param>
		public static LayerMask Parse(int layer)
		{
			return LayerMaskExtensions.Parse(new int[]{ layer });
		}

		/// <summary>
		/// Returns a new LayerMask specifying a set of layers
		/// </summary>
		/// <param name="layers">Layers to be specified in the mask</param>
		public static LayerMask Parse(IEnumerable<int> layers)
		{
			LayerMask mask = 0;
			foreach (int layer in layers)
			{
				if (layer == LayerMaskExtensions.AllLayers) return LayerMaskExtensions.AllLayers;
				else if (layer >= 0) mask = mask.Combine(1 << layer);
			}
			return mask;
		}

		/// <summary>
		/// Returns a new LayerMask specifying a single layer
		/// </summary>
		/// <param name="layer">Layer name to be specified in the mask</param>
		public static LayerMask Parse(string layerName)
		{
			int layer = LayerMask.NameToLayer(layerName);
			return layer < 0 ? (LayerMask) LayerMaskExtensions.None : LayerMaskExtensions.Parse(layer);
		}

		/// <summary>
		/// Returns a new LayerMask specifying a set of layers
		/// </summary>
		/// <param name="layers">Layer names to be specified in the mask</param>
		public static LayerMask Parse(IEnumerable<string> layerNames)
		{
			LayerMask mask = 0;
			foreach (string layerName in layerNames)
			{
				mask = mask.Combine(LayerMaskExtensions.Parse(layerName));
			}
			return mask;
		}
	}
}
