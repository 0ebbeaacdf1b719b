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
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void UpdateTitle(string title)
    {
    }

    public static void _UpdateTitle(string title)
    {
    }
}
