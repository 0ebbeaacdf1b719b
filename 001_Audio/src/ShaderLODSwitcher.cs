/*
 * Sets Shader.globalMaximumLOD from the chosen level on Start and on every inspector edit.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class ShaderLODSwitcher : MonoBehaviour
{
	public enum ShaderLODLevel{ 
		Low = 100,
		Medium = 200,
		High = 400,
		Ultra = 600
	};

	public ShaderLODLevel lod;

	private void Start()
	{
		Shader.globalMaximumLOD = (int)lod;
	}

	private void OnValidate()
	{
		Shader.globalMaximumLOD = (int)lod;
	}
}
