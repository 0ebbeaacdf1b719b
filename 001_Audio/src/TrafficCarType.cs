/*
 * Lists six traffic car body types, from berlina through bus.
 */
using UnityEngine;

public enum TrafficCarType
{
	berlina,
	pickup,
	ban,
	suv,
	truck,
	bus
}
