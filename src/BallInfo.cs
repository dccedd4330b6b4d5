using UnityEngine;

/// <summary>
/// What BallsTutoUI shows for one ball kind.
/// </summary>
[System.Serializable]
public class BallInfo
{
	public Sprite ballLogo;
	public string title;
	public string localizeKey;
}
