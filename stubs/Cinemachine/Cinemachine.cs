// Stand-in for Cinemachine (namespace Cinemachine): a virtual camera holding its look-at target and
// its pipeline components, which sit on the camera or under it; nothing is rendered or moved.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform LookAt { get; set; }

        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase => GetComponentInChildren<T>(true);
    }

    public abstract class CinemachineComponentBase : MonoBehaviour { }

    public class CinemachineFramingTransposer : CinemachineComponentBase
    {
        public Vector3 m_TrackedObjectOffset;
    }
}
