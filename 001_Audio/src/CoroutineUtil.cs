/*
 * Coroutine that yields each frame until the given real seconds pass, ignoring Time.timeScale.
 */
using System.Collections;
using UnityEngine;

public static class CoroutineUtil
{
    public static IEnumerator WaitForUnscaledSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
            yield return null;
    }
}
