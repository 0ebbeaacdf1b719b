/*
 * Turns the bundle prize view's parent about its local Y axis, following horizontal pointer drags
 * while pressed and otherwise spinning at 16 degrees per second times multiplier. On enable and
 * whenever the bundle screen is shown, a coroutine aims the garage camera at the prize view, or at
 * this object when there are no garage dummies. Update does nothing until the dummies are found.
 */
using System.Collections;
using Cinemachine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public class BundleRotateCar : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    bool isDraging;

    GarageDummiesReferences garageDummies;

    float currentPos;
    float lastPos;

    public float multiplier = 1f;

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        isDraging = true;
        lastPos = -pointerEventData.position.x;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isDraging = false;
    }

    private void OnEnable()
    {
        StartCoroutine(Coroutine_Init());

        // Subscribe to events
        Panel.PanelShowed += OnPanelShowed;
    }

    private void OnDisable()
    {
        // Unsubscribe events
        Panel.PanelShowed -= OnPanelShowed;
    }

    private void OnPanelShowed(Panel panel, bool showOrHide)
    {
        if(showOrHide && panel as UIBundleScreen)
            StartCoroutine(Coroutine_Init());
    }

    private IEnumerator Coroutine_Init()
    {
        // Waits a frame before reading the dummies instance.
        yield return null;
        garageDummies = GarageDummiesReferences.instance;
        Transform lookTarget = garageDummies == null ?
            transform :
            garageDummies.GetBundleScreenState_BundlePrizeView();
        CinemachineFramingTransposer cft = ECDS.Vcam_Garage.instance.vcam.GetCinemachineComponent<CinemachineFramingTransposer>();
        cft.m_TrackedObjectOffset = new Vector3(0, 0.1f, 3.5f);
        ECDS.Vcam_Garage.instance.vcam.LookAt = lookTarget;

    }

    private void Update()
    {
        if(garageDummies == null)
            return;
        
        if (isDraging)
        {
            currentPos = -Input.mousePosition.x;
            // Example: x moving from 100 to 110 gives lastPos -100, currentPos -110 and a turn of
            // -80 degrees at multiplier 1; drag turns are per frame, not time-scaled.
            garageDummies.GetBundleScreenState_BundlePrizeView().parent.Rotate(0, -(lastPos - currentPos) * 8 * multiplier, 0, Space.Self);
            lastPos = currentPos;
        }
        else
        {
            garageDummies.GetBundleScreenState_BundlePrizeView().parent.Rotate(0, 16f * multiplier * Time.deltaTime, 0, Space.Self);
        }
    }
}
