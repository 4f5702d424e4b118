/*
 * MonoBehaviour that only holds an inspector-editable array of materials, with no behavior of its
 * own.
 */
using UnityEngine;

public class FixAssetBundlesBug : MonoBehaviour
{
	/// <summary>
	/// Public, so Unity serializes the material references with the component.
	/// </summary>
	public Material[] materials;
}
