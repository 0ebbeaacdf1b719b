/*
 * Component holding the lane array of a traffic system together with menu selection indices, line
 * width, sampling resolutions, curve speed multipliers, a default vehicle type and named
 * vehicle-type presets. RequireComponent makes Unity add a MeshRenderer and MeshFilter whenever
 * this component is attached.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System;

[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class TSMainManager : MonoBehaviour
{
    [XmlArray("Lanes"), XmlArrayItem("Lanes")]
    [SerializeField]
    public TSLaneInfo[] lanes;

    public int menuSelection;
    public int laneMenuSelection;
    public int connectionsMenuSelection;
    public int settingsMenuSelection;

    public float visualLinesWidth;
    public float resolution;
    public float resolutionConnectors;
    public float laneCurveSpeedMultiplier;
    public float connectorsCurveSpeedMultiplier;
    public TSLaneInfo.VehicleType defaultVehicleType;
    public bool junctionsProcessed;

    [Serializable]
    public class VehicleTypePresets
    {
        public TSLaneInfo.VehicleType vehicleType;
        public string name;
    }

    [SerializeField]
    public List<VehicleTypePresets> vehicleTypePresets;

    public float scaleFactor;
}
