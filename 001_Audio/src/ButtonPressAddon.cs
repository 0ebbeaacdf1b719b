/*
 * Caches the Button it requires in Awake and receives pointer-enter events, whose handler takes no
 * action.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ButtonPressAddon :  MonoBehaviour, IPointerEnterHandler
{
    private Button button;

    // Use this for initialization
    void Awake()
    {
        button = GetComponent<Button>();
    }
    public void OnPointerEnter(PointerEventData eventData)
    {            
    }
    
}
