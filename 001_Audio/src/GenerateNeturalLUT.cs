using UnityEngine;
using UnityEngine.Rendering;

public class GenerateNeturalLUT : MonoBehaviour
{
    private void Start()
    {
    }

    /// <summary>
    /// Takes the edge size of the neutral table; its body is empty.
    /// </summary>
    private void CreateIdentityLut(int dim)
    {
    }

    /// <summary>
    /// Output texture with the edge size read from dims.
    /// </summary>
    public Texture2D tex2D;
    public int dims;
}
