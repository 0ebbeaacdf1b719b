/*
 * Shows or hides a reward notification built from child tweens. It rechecks on enable, when a
 * panel is shown, when a daily reward is claimed and when a reward changes state. It is hidden
 * whenever the challenge system is off or its canvas group is not interactable; otherwise the
 * first tween is played.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardNotification : MonoBehaviour
{
	public CanvasGroup canvasGroup;

	private ManagerRewards _managerRewards;   
	private AimUIFX_Tween[] _tweeners;
	private bool _initialized;

	private void Awake()
	{
		_managerRewards = GameObject.FindObjectOfType<ManagerRewards>();
	}

	/// <summary>
	/// Initialises the tweens once, then follows the claim, the rewards' state and the panels shown.
	/// </summary>
	void OnEnable()
	{
		if(!_initialized)
		{
			_Initialize();
			_initialized = true;
		}
		if(_managerRewards != null)
		{
			_managerRewards.OnDailyRewardClaim += _OnDailyRewardClaim;
			_managerRewards.OnRewardChangedState += _OnRewardChangedState;
		}
		ScreenHandler.PanelShowed += _OnPanelShowed;
		_CheckRewardsButton();
	}

	private void _Initialize()
	{
		_tweeners = GetComponentsInChildren<AimUIFX_Tween>(true);
		foreach(AimUIFX_Tween tween in _tweeners)
		{
			tween.AnimationMode = AimUIFX_Tween.AnimMode.Vector3;
			tween.AffectedObject = tween.gameObject;

			// Each callback captures its own loop tween; when the one named Reward_in finishes, it
			// hides itself if the notification should be hidden by then.
			tween.onAnimationDone = new AimUIFX_Tween.OnAnimationDone(()=>
			{
				if(tween.name == "Reward_in")
				{
					if(_HasToHide())
					{
						tween.gameObject.SetActive(false);
					}
				}
			});

			tween.gameObject.SetActive(false);
		}
	}

	void OnDisable()
	{
        if(_managerRewards != null)
        {
            _managerRewards.OnDailyRewardClaim -= _OnDailyRewardClaim;
            _managerRewards.OnRewardChangedState -= _OnRewardChangedState;
        }		
		ScreenHandler.PanelShowed -= _OnPanelShowed;
	}

	private void _CheckRewardsButton()
	{
		if(_HasToHide())
		{
			foreach(AimUIFX_Tween tween in _tweeners)
			{
				tween.gameObject.SetActive(false);
			}
		}
		else
		{
			// Needs at least two tweens. If the second is showing, it is hidden and the first is
			// reversed before playing again.
			_tweeners[0].gameObject.SetActive(true);
			if(_tweeners[1].gameObject.activeInHierarchy)
			{
				_tweeners[1].gameObject.SetActive(false);
				_tweeners[0].StopAndReverse();
			}
			_tweeners[0].CallingObject = canvasGroup;
			_tweeners[0].Play();
		}
	}

	private bool _HasToHide()
	{
		bool hide = false;

        //Hide button if the Challenge System is disabled
        ConfigurationData configurationData = ConfigurationManager.instance.configurationData;
        // With the challenge system on and no canvas group assigned, the notification is shown.
        if (!configurationData.EnableChallengeSystem)
		{
			hide = true;
		}
        else
        {
            if (canvasGroup != null)
                hide = !canvasGroup.interactable;
        }            
		return hide;
	}

	private void _OnPanelShowed(Panel panel, bool showed)
	{
		_CheckRewardsButton();
	}

	private void _OnDailyRewardClaim(int day, CarID carID)
	{
		_CheckRewardsButton();
	}

	private void _OnRewardChangedState(RewardType rewardType)
	{
		_CheckRewardsButton();
	}
}
