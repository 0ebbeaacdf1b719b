/*
 * Keeps a stack of back actions and runs the top one when Escape is pressed, unless a transition
 * is playing. Screens push an action when they open, and ExecuteBackButtonAction pops and runs it.
 * Before that, the lap purchase popup, the mission choice and the difficulty popup can take the
 * key through their own back buttons, which leaves the stack untouched. Actions also come off
 * through RemoveTopAction, RemoveAction or Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BackButton: Singleton<BackButton>
{
	public Stack<Action> actionsStack = new Stack<Action>();

	public bool backbuttonEnabled { get; set; }

	/// <summary>
	/// The action the back key ran last before the qualifier was finished.
	/// </summary>
	public Action AccessPoiceAction;

	private void OnEnable()
	{
		backbuttonEnabled = true;
	}

	private void Update()
	{
		if (backbuttonEnabled && Input.GetKeyDown(KeyCode.Escape))
		{
			ExecuteBackButtonAction();
		}
	}

	public void AddAction(Action action)
	{
		actionsStack.Push(action);
		Debug.Log("BackButton==>AddAction callback, actionStack.Count = " + actionsStack.Count);
	}

	public void AddActionAndCheck(Action action)
	{
		if (GaragePanelManager.Instance != null)
		{
			GaragePanelManager.Instance.DisableGaragePanelActionInSomePanels();
		}
		if (FirePointPanelManager.Instance != null)
		{
			FirePointPanelManager.Instance.DisableFirePointActionInSomePanels();
		}
		actionsStack.Push(action);
		Debug.Log("BackButton==>AddActionAndCheck callback, actionStack.Count = " + actionsStack.Count);
	}

	public void ExecuteBackButtonAction()
	{
		if (TransitionManager.Instance.IsTransition)
		{
			MonoBehaviour.print("Transition!!!");
			return;
		}
		Debug.Log("BackButton==>ExecuteBackButtonAction, actionStack.Count = " + actionsStack.Count);
		// On an empty stack the key does nothing, since RemoveTopAction pops only when the count
		// is positive.
		if (actionsStack.Count == 0)
		{
			RemoveTopAction();
		}
		else if (BuyLapPopup.Instance.currentPopup == BuyLapPopup.LapState.CanBuy)
		{
			BuyLapPopup.Instance.backButton.onClick.Invoke();
		}
		else
		{
			// Any top action other than the garage's GoToCars sets isfirstGoToCars, even when a
			// popup handles the key next.
			if (!(actionsStack.Peek() == GarazePopups.Instance.GoToCars))
			{
				GarazePopups.Instance.isfirstGoToCars = true;
			}
			if (GarazePopups.Instance.currentPopup == GarazePopups.GarazeState.ChooseMission)
			{
				GarazePopups.Instance.panelCarInfor.buyProgressBar.backButton.onClick.Invoke();
				GaragePanelManager.Instance.isOpenMissionMode = false;
				return;
			}
			if (DifficultyPopup.Instance.IsShow())
			{
				DifficultyPopup.Instance.backButton.onClick.Invoke();
				return;
			}
			// Before qualifying ends, the popped action is also kept in AccessPoiceAction before
			// it runs; after that it simply runs.
			if (!ManagerSaveGame.Instance.hasFinishQualify)
			{
				AccessPoiceAction = actionsStack.Pop();
				AccessPoiceAction();
				return;
			}
			if (actionsStack.Count > 0)
			{
				actionsStack.Pop()();
			}
		}
	}

	public void RemoveTopAction()
	{
		if (actionsStack.Count > 0)
		{
			Debug.Log("BackButton==>RemoveTopAction, actionStack.Count = " + actionsStack.Count);
			actionsStack.Pop();
		}
	}

	/// <summary>
	/// Drops every stacked delegate equal to action and keeps the rest in their order. ToArray
	/// lists the top first and Insert(0) flips that back: A,B,C with C on top gives [C,B,A],
	/// removing B leaves [A,C], and pushing those puts C on top again.
	/// </summary>
	public void RemoveAction(Action action)
	{
		List<Action> kept = new List<Action>();
		Action[] topFirst = actionsStack.ToArray();
		foreach (Action stacked in topFirst)
		{
			if (!(action == stacked))
			{
				kept.Insert(0, stacked);
			}
		}
		actionsStack.Clear();
		foreach (Action keptAction in kept)
		{
			actionsStack.Push(keptAction);
		}
	}

	public void Clear()
	{
		actionsStack.Clear();
	}
}
