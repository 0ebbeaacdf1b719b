/*
 * Showing schedules ShowToast to show the game screen's HUD 0.2 seconds before the sign fade-out
 * delay runs out; disabling cancels that pending call.
 */
using UnityEngine;

public class UICannotPaintToast : Toast
{
    protected override void OnHUDShow()
    {
        base.Invoke("ShowToast", CommonsObjEffects.DELAY_SIGN_FADE_OUT - 0.2f);
    }

    protected override void OnHUDHide()
    {
    }

    public override void OnDisable()
    {
        base.CancelInvoke("ShowToast");
    }

    private void ShowToast()
    {
        ((GameScreenHandler)ScreenHandler.instance).hud.Show();
    }
}
