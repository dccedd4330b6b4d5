/*
 * Shows the scroll group that matches the toggle just switched on, points the ScrollRect at it and
 * hides the other groups.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleScroll : MonoBehaviour {

	[SerializeField]
	private ScrollRect scroll;
	[SerializeField]
	private GameObject[] scrollGroups;

	public void Toggled (Toggle toggle)
	{
		if (toggle.isOn) {
			// Matches on the toggle object's name: ToggleCart shows scrollGroups[0] and ToggleBird
			// shows scrollGroups[1]. Other names, and toggles switching off, do nothing.
			switch (toggle.gameObject.name) {
				case "ToggleCart":
					EnableGameObject (scrollGroups[0]);
				break;
				case "ToggleBird":
					EnableGameObject (scrollGroups[1]);
				break;
			}
		}
	}

    private void EnableGameObject(GameObject group)
	{
        foreach (GameObject cartType in scrollGroups)
		{
            // Compared by instance ID, so only the passed object is shown and every other entry in
            // scrollGroups is deactivated.
            if (cartType.GetInstanceID() == group.GetInstanceID())
			{
                cartType.SetActive(true);
				scroll.content = group.GetComponent<RectTransform>();
            } 
            else
			{
                cartType.SetActive(false);
            }
        }
	}
}
