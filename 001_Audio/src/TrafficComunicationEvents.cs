/*
 * Carries a static event raised when a traffic car container GameObject is created;
 * LaunchOnTrafficContainerCreated passes that container to each subscriber.
 */
using System;
using UnityEngine;

public class TrafficComunicationEvents : MonoBehaviour
{
	public static void LaunchOnTrafficContainerCreated(GameObject trafficCarContainer)
	{
		if (TrafficComunicationEvents.OnTrafficContainerCreated != null)
		{
			for (int i = 0; i < TrafficComunicationEvents.OnTrafficContainerCreated.GetInvocationList().Length; i++)
			{
				// Each subscriber is called on its own, and one whose target compares equal to
				// null, such as a destroyed Unity object, is skipped.
				if (!(TrafficComunicationEvents.OnTrafficContainerCreated.GetInvocationList()[i] as TrafficComunicationEvents.OnTrafficContainerCreatedCallback).Target.Equals(null))
				{
					(TrafficComunicationEvents.OnTrafficContainerCreated.GetInvocationList()[i] as TrafficComunicationEvents.OnTrafficContainerCreatedCallback)(trafficCarContainer);
				}
			}
		}
	}

	public static event TrafficComunicationEvents.OnTrafficContainerCreatedCallback OnTrafficContainerCreated;

	public delegate void OnTrafficContainerCreatedCallback(GameObject trafficCarContainer);
}
