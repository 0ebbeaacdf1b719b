// Stand-in for the vehicle-physics asset's engine and tire sounds (namespace EVP): no sound is played here.
using UnityEngine;

namespace EVP
{
    public class VehicleAudio : MonoBehaviour
    {
    }
}
