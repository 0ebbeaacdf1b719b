using UnityEngine;

namespace JALVILIO{
    /// <summary>
    /// Body damage of the player's car; AIM_CarInput_Edys holds it to repair the car.
    /// </summary>
    public class JALVILIO_VehicleDamage : MonoBehaviour
    {
    }
}
