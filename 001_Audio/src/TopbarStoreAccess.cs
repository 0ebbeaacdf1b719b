/*
 * Makes a top-bar button open the store, rechecking on enable and each time a panel is shown.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TopbarStoreAccess : MonoBehaviour, IPointerClickHandler
{
	private Action onClick;

	private void OnEnable()
	{
		Panel.PanelShowed += OnPanelShowed;
		CheckButtonBehavior();
	}

	private void OnDisable()
	{
		Panel.PanelShowed -= OnPanelShowed;
	}

	private void OnPanelShowed(Panel panel, bool showed)
	{
		CheckButtonBehavior();
	}

	private void CheckButtonBehavior()
	{
        // Only promotional releases change the button: it is enabled with the store action when
        // microtransactions are on, and disabled with no action otherwise. Elsewhere the button
        // and action stay as they are.
        if (Game.IsPromotionalRelease)
        {
            if (!Game.EnableMicrotransaction)
            {
                Button button = GetComponent<Button>();
                button.interactable = false;

                onClick = null;
            }
            else
            {
                Button button = GetComponent<Button>();
                button.interactable = true;
                onClick = ()=> { ScreenHandler.instance.store.Show(); };
            }
        }      
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		onClick?.Invoke();
	}
}
