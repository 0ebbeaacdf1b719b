/*
 * Serializable pair of a flag sprite and the localization language it stands for.
 */
using UnityEngine;
using System;

[Serializable]
public class UILanguage {

    public Sprite spFlag;
    public LocalizationManager.Language language;
}
