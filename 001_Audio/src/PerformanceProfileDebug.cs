/*
 * Debug HUD for performance profiles. On Start it fills a container with one button per profile
 * plus an automatic button. While enabled, it listens to the profile manager's FPS and
 * profile-change events and shows the current average FPS and profile name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Optimousimize;


public class PerformanceProfileDebug : MonoBehaviour
{
    public PerformanceProfileButtonDebug profileButtonPrefab;
    public Text currentProfile;
    public Text currentFPS;

    /// <summary>
    /// Holds the text for each whole number from 0 to 99, by index, so ShowFPS turns a frame rate
    /// into two-digit text with an array lookup instead of formatting a number each time.
    /// </summary>
    static string[] stringsFrom00To99 =
    {
        "00", "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21",
        "22", "23", "24", "25", "26", "27", "28", "29", "30", "31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43",
        "44", "45", "46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59", "60", "61", "62", "63", "64", "65",
        "66", "67", "68", "69", "70", "71", "72", "73", "74", "75", "76", "77", "78", "79", "80", "81", "82", "83", "84", "85", "86", "87",
        "88", "89", "90", "91", "92", "93", "94", "95", "96", "97", "98", "99"
    };
    public Transform buttonContainer;

    void Start()
    {
        InitializeProfileHUD();
    }

    private void InitializeProfileHUD()
    {
        // Enum.GetValues is reached through the Profile type. Each value gets its own instantiated
        // button, which Initialize labels and wires only for the profiles it handles.
        foreach (Profile profile in Profile.GetValues(typeof(Profile)))
        {
            PerformanceProfileButtonDebug newButton = Instantiate(profileButtonPrefab, buttonContainer);
            newButton.Initialize(profile);
        }

        // This extra button only gets InitializeAuto, so its profile field keeps its default of
        // Auto.
        PerformanceProfileButtonDebug autoProfileButton = Instantiate(profileButtonPrefab, buttonContainer);
        autoProfileButton.InitializeAuto();

    }

    void OnEnable()
    {
        // Register FPS display callback
        Optimousimize_Profile_Manager.OnFPSCalculated += ShowFPS;
        Optimousimize_Profile_Manager.OnProfileChanged += SetProfileName;
    }

    void OnDisable()
    {
        // Unregister FPS display callback
        Optimousimize_Profile_Manager.OnFPSCalculated -= ShowFPS;
        Optimousimize_Profile_Manager.OnProfileChanged -= SetProfileName;
    }


    public void SetProfileName()
    {
        // In UseLastProfile mode the label is a short fixed name for each profile. In any other
        // mode it is the enum name, so Profile.Medium shows "Medium".
        if (Optimousimize_Profile_Manager.Instance.autoProfileSetup ==
            Optimousimize_Profile_Manager.AutoProfileSetup.UseLastProfile)
        {
            switch (Optimousimize_Profile_Manager.Instance.currentProfile)
            {
                case Profile.Auto:
                    currentProfile.text = "Auto";
                    break;

                case Profile.Low:
                    currentProfile.text = "Low ";
                    break;

                case Profile.Medium:
                    currentProfile.text = "Medium ";
                    break;

                case Profile.Full:
                    currentProfile.text = "Full ";
                    break;

                case Profile.Customized:
                    currentProfile.text = "Custom ";
                    break;

                case Profile.Snowflake:
                    currentProfile.text = "Snow ";
                    break;
            }
        }
        else
            currentProfile.text = Optimousimize_Profile_Manager.Instance.currentProfile.ToString();
    }

    void ShowFPS(float average)
    {
        // The average is rounded and clamped to 0–99 so it stays inside the table: 59.6 gives
        // "60", 143.2 gives "99" and a negative value gives "00".
        int averageInt = Mathf.RoundToInt(average);

        if (averageInt < 0)
        {
            averageInt = 0;
        }
        else if (averageInt > 99)
        {
            averageInt = 99;
        }

        currentFPS.text = stringsFrom00To99[averageInt];
    }
}
