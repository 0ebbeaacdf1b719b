/*
 * Holds one array of Vector3 vertex positions in a plain, non-serialized class.
 */
using UnityEngine;

namespace JALVILIO{
    public class VertexData
    {
        public Vector3[] permaVerts;
    }
}
