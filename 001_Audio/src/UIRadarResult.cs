/*
 * A result row showing a radar name and a speed rounded to two decimals with a km/h unit.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIRadarResult : MonoBehaviour
{
    string radar_name;
    float speed;

    public Text radarName;
    public Text radarSpeed;

    const string speed_unit = "km/h";

    public void Init(string _name, float _speed)
    {
        radar_name = _name;
        speed = _speed;

        // For example, 87.456 becomes 8746 hundredths, then 87.46, printed with the current
        // culture's decimal separator.
        int speedRounded = Mathf.RoundToInt(speed*100f);
        speed = (float)speedRounded / 100;

        radarName.text = radar_name;
        radarSpeed.text = GetFormattedSpeed();
    }

    public string GetFormattedSpeed()
    {
        return speed.ToString() + " " + speed_unit;
    }
}
