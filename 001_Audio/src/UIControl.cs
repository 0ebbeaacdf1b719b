using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Clickable control option; receives pointer clicks through IPointerClickHandler, so it needs a
/// raycast-target graphic.
/// </summary>
public class UIControl : MonoBehaviour, IPointerClickHandler
{
    UIControlsHut controlHut;
    public ControlType control;
    public Image sprite;
    public Color colorFadeout;
    float fadeTime;
    bool selected;
    void Awake()
    {
        
    }
    //If the control moused below is clicked, we change to that control
    public void OnPointerClick(PointerEventData eventData)
    {
        
    }

    /// <summary>
    /// The selected flag picks which fade direction applies.
    /// </summary>
    public void FadeImage(bool selected)
    {
        
    }

    /// <summary>
    /// Returns null, so starting it as a coroutine yields nothing to run.
    /// </summary>
    IEnumerator FadeImageCoroutine(bool selected)
    {
        return null;
    }

    public void InstantFade(bool selected)
    {

    }
}
