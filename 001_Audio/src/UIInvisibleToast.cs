/*
 * A Toast that hides whenever the joystick is pressed and, through its empty hooks, does nothing
 * on HUD show or hide.
 */
using UnityEngine;

public class UIInvisibleToast: Toast
{
	protected override void OnEnable()
	{
		base.OnEnable();
		UIJoystick.Instance.onPointerDown += Hide;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		UIJoystick.Instance.onPointerDown -= Hide;
	}

	protected override void OnHUDShow()
	{
	}

	protected override void OnHUDHide()
	{
	}
}
