// Stand-in for the vehicle-physics asset's vehicle selector (namespace EVP): one selected vehicle, and an
// event raised with the new one when it changes.
using System;
using UnityEngine;

namespace EVP
{
    public class VehicleManager : MonoBehaviour
    {
        public event Action<VehicleController> onVehicleChanged;

        public VehicleController currentVehicle { get; private set; }

        public void SelectVehicle(VehicleController vehicle)
        {
            if (vehicle == currentVehicle) return;
            currentVehicle = vehicle;
            onVehicleChanged?.Invoke(vehicle);
        }
    }
}
