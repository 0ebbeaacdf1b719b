/*
 * Base for short-lived overlays. Show activates the object, turns on its Canvas and
 * GraphicRaycaster, calls the subclass hook and restarts a timer that hides it after timeToHide
 * seconds. Hide reverses this and calls the other hook. Enabling and disabling leave the canvas
 * and raycaster off, and while enabled the toast hides itself when the game screen handler's HUD
 * reports hiding.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public abstract class Toast : MonoBehaviour
{
    [HideInInspector] public int timeToHide = 2;

    private GameScreenHandler screenHandler;
    private Canvas canvas;
    private GraphicRaycaster raycaster;
    
    private void Awake()
    {
        canvas = GetComponent<Canvas>();
        raycaster = GetComponent<GraphicRaycaster>();
        // Null when the current screen handler is not a GameScreenHandler, which turns off the
        // HUD-hide check.
        screenHandler = ScreenHandler.instance as GameScreenHandler;
    }

    protected virtual void OnEnable()
    {
        Panel.PanelShowed += OnPanelShowed;

        canvas.enabled = false;
        raycaster.enabled = false; 
    }

    public virtual void OnDisable()
    {
        StopAllCoroutines();
        Panel.PanelShowed -= OnPanelShowed;

        canvas.enabled = false;
        raycaster.enabled = false;
    }

    public virtual void Show()
    {
        this.gameObject.SetActive(true);
        canvas.enabled = true;
        raycaster.enabled = true;
        // Hide Toast after timeToHide seconds
        StopAllCoroutines();
        OnHUDShow();
        StartCoroutine(AutoHideCoroutine());
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
        canvas.enabled = false;
        raycaster.enabled = false;

        OnHUDHide();
    }

    private IEnumerator AutoHideCoroutine()
    {
        // Counts scaled time, so the delay stretches or stalls with Time.timeScale.
        yield return new WaitForSeconds(timeToHide);
        Hide();
    }

    public bool HUDIsShowed()
    {
        return gameObject.activeInHierarchy;
    }

    /// <summary>
    /// A toast goes when the HUD it shows over hides.
    /// </summary>
    private void OnPanelShowed(Panel panel, bool show)
    {
        if (!show && screenHandler != null && panel == screenHandler.hud)
        {
            Hide();
        }
    }

    protected abstract void OnHUDShow();
    protected abstract void OnHUDHide();

}
