using UnityEngine;

namespace JALVILIO{
    /// <summary>
    /// Body damage of the player's car; AIM_CarInput_Edys holds it to repair the car.
    /// </summary>
    public class JALVILIO_VehicleDamage : MonoBehaviour
    {
        /// <summary>
        /// The body meshes that take the dents.
        /// </summary>
        public MeshFilter[] meshes;

        private VertexData[] originalMeshes;

        private void Awake()
        {
            // The undamaged vertices, kept to repair from.
            originalMeshes = new VertexData[meshes.Length];
            for (int i = 0; i < meshes.Length; i++)
                originalMeshes[i] = new VertexData { permaVerts = meshes[i].mesh.vertices };
        }

        public void Repair()
        {
            for (int i = 0; i < meshes.Length; i++)
                meshes[i].mesh.vertices = originalMeshes[i].permaVerts;
        }
    }
}
