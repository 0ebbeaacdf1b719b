/*
 * Enumerates map zones, with None first so it is the enum's default value.
 */
using UnityEngine;
using System.Xml.Serialization;

public enum Zone
{
    None,
    Forest,
    City,
    Airport
}
