using UnityEngine;

/// <summary>
/// Game-wide manager holding the text of the current objective, which the share texts quote.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public string ObjectiveString = "";
}
