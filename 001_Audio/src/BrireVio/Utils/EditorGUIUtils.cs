/*
 * Builds a solid-colour Texture2D of the given size by filling a pixel array with one colour.
 */
using UnityEngine;

namespace BrireVio.Utils
{
    //--------------------------------------------------------------
    public class EditorGUIUtils
    {
        public static Texture2D MakeTex(int width, int height, Color col)
        {
             Color[] pix = new Color[width * height];
 
             for(int i = 0; i < pix.Length; i++)
             {
                 pix[ i ] = col;
             }
 
             Texture2D result = new Texture2D(width, height);
             result.SetPixels(pix);
             // Apply uploads the SetPixels data to the GPU; without it, the texture would not show
             // the colour when drawn.
             result.Apply();
 
             return result;
        }
    }
}
