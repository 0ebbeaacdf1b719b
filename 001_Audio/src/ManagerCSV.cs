using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Downloads the remote CSV sheets and keeps each one's text under its sheet name.
/// </summary>
public class ManagerCSV : Singleton<ManagerCSV>
{
    public Dictionary<string, string> sheets = new Dictionary<string, string>();

    /// <summary>
    /// Fetches baseUrl + sheet + ".csv" for each sheet; a sheet that fails keeps its last text. The
    /// two flags (set from the loader's name) do not change how the sheets load.
    /// </summary>
    public void LoadData(bool atlasLoader, bool gameLoader, string baseUrl, List<string> sheetNames)
    {
        foreach (string sheet in sheetNames)
        {
            StartCoroutine(LoadSheet(baseUrl, sheet));
        }
    }

    IEnumerator LoadSheet(string baseUrl, string sheet)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(baseUrl + sheet + ".csv"))
        {
            yield return request.SendWebRequest();
            if (request.result != UnityWebRequest.Result.Success)
            {
                Debug.LogWarning("CSV sheet " + sheet + " not loaded: " + request.error);
                yield break;
            }
            sheets[sheet] = request.downloadHandler.text;
        }
    }
}
