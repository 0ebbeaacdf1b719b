/*
 * Sets the car light direction shader vector from the scene's day light, flattened to the
 * horizontal plane. Each frame it drops that light's intensity from exactly 1 to 0, and while no
 * day light is found it writes the stored direction again.
 */
using UnityEngine;

public class UpdateGarageCarLight : MonoBehaviour
{
    private void Start()
    {
        this._LightDirectionID_car = Shader.PropertyToID("_LightDirection_car");
        this.day_lightDir = -UnityEngine.Object.FindObjectOfType<RealTimeLightSettings>().dayLight.transform.forward;
        // Zeroing y before normalizing keeps only the horizontal heading; e.g. (0.6, 0.8, 0) is
        // sent as (1, 0, 0).
        this.day_lightDir.y = 0f;

        Shader.SetGlobalVector(this._LightDirectionID_car, this.day_lightDir.normalized);
    }

    private void Update()
    {
        Light dayLight = UnityEngine.Object.FindObjectOfType<RealTimeLightSettings>().dayLight;
        if (dayLight != null)
        {
            if (dayLight.intensity == 1f)
            {
                dayLight.intensity = 0f;
                return;
            }
        }
        else
        {
            Shader.SetGlobalVector(this._LightDirectionID_car, this.day_lightDir.normalized);
        }
    }

    private int _LightDirectionID_car;

    private Vector3 day_lightDir;
}
