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
        controlHut = GetComponentInParent<UIControlsHut>();
    }
    //If the control moused below is clicked, we change to that control
    public void OnPointerClick(PointerEventData eventData)
    {
        controlHut.SelectControl(control);
    }

    /// <summary>
    /// The selected flag picks which fade direction applies: a selected control fades to full
    /// colour, the others to colorFadeout, over fadeTime.
    /// </summary>
    public void FadeImage(bool selected)
    {
        this.selected = selected;
        StopAllCoroutines();
        StartCoroutine(FadeImageCoroutine(selected));
    }

    IEnumerator FadeImageCoroutine(bool selected)
    {
        Color from = sprite.color;
        Color to = selected ? Color.white : colorFadeout;
        for (float time = 0f; time < fadeTime; time += Time.deltaTime)
        {
            sprite.color = Color.Lerp(from, to, time / fadeTime);
            yield return null;
        }
        sprite.color = to;
    }

    public void InstantFade(bool selected)
    {
        this.selected = selected;
        sprite.color = selected ? Color.white : colorFadeout;
    }
}
