/*
 * Describes one traffic lane for both Unity serialization and XmlSerializer: endpoints, middle
 * points, width, vehicle type, speed limit, points, connectors, neighbour links and occupancy
 * figures. The traffic light reference is XmlIgnore, so XML round trips drop it and it must be set
 * again after loading.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using System;

[System.Serializable]
public class TSLaneInfo
{
    [XmlElement] public Vector3 conectorA;
    [XmlElement] public Vector3 conectorB;
    /// <summary>
    /// Array and item share the name middlePoints, so each Vector3 is written as a middlePoints
    /// child inside a middlePoints wrapper element.
    /// </summary>
    [XmlArray("middlePoints"), XmlArrayItem("middlePoints")]
    public List<Vector3> middlePoints;
    [XmlElement] public float laneWidth;

    public enum VehicleType { Taxi, Bus, Light, Medium, Heavy, Train, Heavy_Machinery, Pedestrians}
    [XmlElement] public VehicleType vehicleType;
    [XmlElement] public float maxSpeed;

    [XmlArray("points"), XmlArrayItem("points"), SerializeField]
    public TSPoints[] points;

    [XmlArray("connectors"), XmlArrayItem("connectors"), SerializeField]
    public TSLaneConnector[] connectors;

    //used to link lanes to the right
    [XmlElement]
    public int laneLinkRight;

    //used to link lanes to the left
    [XmlElement]
    public int laneLinkLeft;

    [XmlElement] public float trafficDensity;
    [XmlElement] public float totalOcupation;
    [XmlElement] public float totalDistance;

    [XmlIgnore]
    public TSTrafficLight trafficLight;

    [XmlElement]
    public float maxTotalOcupation;
}
