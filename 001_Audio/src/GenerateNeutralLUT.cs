using UnityEngine;
using UnityEngine.Rendering;

public class GenerateNeutralLUT : MonoBehaviour
{
    private void Start()
    {
        CreateIdentityLut(dims);
    }

    /// <summary>
    /// Builds the neutral table for the edge size: dim slices of dim x dim side by side, each pixel
    /// holding its own red, green and blue coordinates (0..1).
    /// </summary>
    private void CreateIdentityLut(int dim)
    {
        Color[] colors = new Color[dim * dim * dim];
        float step = 1f / (dim - 1f);
        for (int r = 0; r < dim; r++)
        {
            for (int g = 0; g < dim; g++)
            {
                for (int b = 0; b < dim; b++)
                {
                    colors[r + g * dim * dim + b * dim] = new Color(r * step, g * step, b * step, 1f);
                }
            }
        }
        tex2D = new Texture2D(dim * dim, dim, TextureFormat.RGB24, false);
        tex2D.SetPixels(colors);
        tex2D.Apply();
    }

    /// <summary>
    /// Output texture with the edge size read from dims.
    /// </summary>
    public Texture2D tex2D;
    public int dims;
}
