/*
 * Broadcasts a title to top-bar labels through a static event. Each enabled instance subscribes in
 * OnEnable and leaves in OnDisable, so _UpdateTitle reaches only labels enabled at that moment.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TopbarTitle : MonoBehaviour
{
    public Text lbTitle;
    public static Action<string> OnNewTopbarTitle;

    private void Reset()
    {
        // Editor Reset fills the label with the Text on this object.
        lbTitle = GetComponent<Text>();
    }

    private void OnEnable()
    {
        OnNewTopbarTitle += UpdateTitle;
    }

    private void OnDisable()
    {
        // Keeps disabled or destroyed labels out of the broadcast.
        OnNewTopbarTitle -= UpdateTitle;
    }

    private void UpdateTitle(string title)
    {
        lbTitle.text = title;
    }

    /// <summary>
    /// Every enabled title label shows the title.
    /// </summary>
    public static void _UpdateTitle(string title)
    {
        OnNewTopbarTitle?.Invoke(title);
    }
}
