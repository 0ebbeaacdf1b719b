using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen joystick area: raises onPointerDown when it is touched.
/// </summary>
public class UIJoystick : Singleton<UIJoystick>, IPointerDownHandler
{
	public Action onPointerDown;

	public void OnPointerDown(PointerEventData eventData)
	{
		onPointerDown?.Invoke();
	}
}
