/*
 * One button in the debug profile panel. It shows a profile name, asks the profile manager to
 * apply that profile when clicked, and recolours its background whenever the manager's static
 * OnProfileChanged event fires. It subscribes to that event during initialisation and drops the
 * subscription in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Optimousimize;


public class PerformanceProfileButtonDebug : MonoBehaviour
{
    public Button profileButton;
    public Image background;
    public Text profileName;

    /// <summary>
    /// The profile this button stands for. It stays Auto when InitializeAuto is called directly, so
    /// that button matches Profile.Auto in OnProfileChanged.
    /// </summary>
    Profile profile = Profile.Auto;

    /// <summary>
    /// Runs once after instantiation. Any profile other than Auto, Full, Medium and Low keeps the
    /// prefab's label and gets no click handler or event subscription.
    /// </summary>
    public void Initialize(Profile profile)
    {
        this.profile = profile;
        switch (profile)
        {
            case Profile.Auto:
                InitializeAuto();
                break;
            case Profile.Full:
            case Profile.Medium:
            case Profile.Low:
                profileName.text = this.profile.ToString();
                
                // Register button callbacks
                profileButton.onClick.AddListener(SetProfileDebug);
                Optimousimize_Profile_Manager.OnProfileChanged += OnProfileChanged;
                break;
        }
       
    }

    public void InitializeAuto()
    {
        profileName.text = "Auto";

        // Register button callbacks
        profileButton.onClick.AddListener(SetProfileAuto);
        Optimousimize_Profile_Manager.OnProfileChanged += OnProfileChanged;
    }

    void OnDisable()
    {
        // Remove event listeners
        Optimousimize_Profile_Manager.OnProfileChanged -= OnProfileChanged;
    }

    /// <summary>
    /// The handler is detached while the manager applies the profile, so a change event raised
    /// during that call does not reach this button. It is attached again afterwards.
    /// </summary>
    public void SetProfileDebug()
    {
        // Remove event listener
        Optimousimize_Profile_Manager.OnProfileChanged -= OnProfileChanged;

        // Apply new profile
        Optimousimize_Profile_Manager.Instance.ApplyPerformanceProfile(profile);

        // Add event listener
        Optimousimize_Profile_Manager.OnProfileChanged += OnProfileChanged;
    }

    /// <summary>
    /// Uses the same detach, apply, reattach order as SetProfileDebug, but lets the manager choose
    /// the profile itself.
    /// </summary>
    public void SetProfileAuto()
    {
        // Remove event listener
        Optimousimize_Profile_Manager.OnProfileChanged -= OnProfileChanged;

        // Apply new profile
        Optimousimize_Profile_Manager.Instance.ApplyAutoProfile();
        
        // Add event listener
        Optimousimize_Profile_Manager.OnProfileChanged += OnProfileChanged;
    }

    void OnProfileChanged()
    {
        // In UseLastProfile mode every button shows the colour of the manager's current profile,
        // taken from the screenQualityProfileManager palette, and Customized and Snowflake share
        // one colour. In any other mode only the button whose profile equals currentProfile turns
        // blue, and the rest go dark grey.
        if (Optimousimize_Profile_Manager.Instance.autoProfileSetup ==
            Optimousimize_Profile_Manager.AutoProfileSetup.UseLastProfile)
        {
            switch (Optimousimize_Profile_Manager.Instance.currentProfile)
            {
                case Profile.Auto:
                    background.color = Optimousimize_Profile_Manager.Instance.screenQualityProfileManager.auto;
                    break;

                case Profile.Low:
                    background.color = Optimousimize_Profile_Manager.Instance.screenQualityProfileManager.low;
                    break;

                case Profile.Medium:
                    background.color = Optimousimize_Profile_Manager.Instance.screenQualityProfileManager.medium;
                    break;

                case Profile.Full:
                    background.color = Optimousimize_Profile_Manager.Instance.screenQualityProfileManager.full;
                    break;

                case Profile.Customized:
                case Profile.Snowflake:
                    background.color = Optimousimize_Profile_Manager.Instance.screenQualityProfileManager.snowflake;
                    break;

            }
        }
        else
            background.color = Optimousimize_Profile_Manager.Instance.currentProfile == profile
                ? new Color(0.29f, 0.5f, 0.91f, 1.0f)
                : new Color(0.2f, 0.2f, 0.2f, 1.0f);
    }
}
