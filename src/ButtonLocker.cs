using UnityEngine;

/// <summary>
/// Sits on each level button: the level scene it stands for and whether it is locked.
/// </summary>
public class ButtonLocker : MonoBehaviour
{
	public string levelName;

	bool isLocked;

	public string GeLevelName()
	{
		return levelName;
	}

	public void SetLockStatus(bool locked)
	{
		isLocked = locked;
	}

	public bool GetLockStatus()
	{
		return isLocked;
	}
}
