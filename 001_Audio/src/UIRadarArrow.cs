/*
 * Turns and moves a UI arrow toward the current radar, which a RadarInGameManager reports,
 * relative to the camera found on enable.
 */
using UnityEngine;

public class UIRadarArrow : MonoBehaviour
{
	RadarInGameManager radarIngameManager;

    private Transform aimCam;
    private Transform currentRadar;

    void OnEnable()
    {
        radarIngameManager = FindObjectOfType<RadarInGameManager>();
        if(radarIngameManager != null)
        radarIngameManager.OnCurrentRadarChanged += OnCurrentRadarChanged;
        Camera camera = AIM_FindCamera.instance != null ? AIM_FindCamera.instance.GetCamera() : null;
        aimCam = camera != null ? camera.transform : null;
    }

    void OnDisable()
    {
        if(radarIngameManager != null)
        radarIngameManager.OnCurrentRadarChanged -= OnCurrentRadarChanged;
    }

	void OnCurrentRadarChanged(Transform radarTrigger)
	{
        currentRadar = radarTrigger;
	}

    void Update()
    {
        if(currentRadar != null)
        {
            Vector3 direction = (currentRadar.position-aimCam.position);
            // Offsets start at (-200, -100) and scale by 0.54. For example, a radar 100 units
            // along +x and level in z gives (-100, -100), then a local position of (-54, -54), and
            // an angle of -atan2(100, 0) = -90 degrees.
            Vector3 translatedPos = new Vector3(-200f+ direction.x, -100f+ direction.z, 0);
            float angle = -Mathf.Atan2(currentRadar.position.x - aimCam.position.x , currentRadar.position.z - aimCam.position.z) * Mathf.Rad2Deg;

            transform.localPosition = new Vector3(translatedPos.x*0.54f,translatedPos.y*0.54f,0);
            transform.rotation = Quaternion.Euler(0f, 0f, angle);
        }
    }
}
