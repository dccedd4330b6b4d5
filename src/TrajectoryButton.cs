/*
 * Shows or hides every object tagged Trajectory, plus the toggle object, according to the string
 * stored under "Is Trajectory On" in EncryptedPlayerPrefs. Start applies the saved state, and
 * ToggleTrajectory flips that state and saves the new value.
 */
using UnityEngine;

public class TrajectoryButton : MonoBehaviour {

    private GameObject[] trajectories;
    public GameObject toggle;

    string checkTrj;

	void Start () {

        trajectories = GameObject.FindGameObjectsWithTag("Trajectory");

        checkTrj = EncryptedPlayerPrefs.GetString("Is Trajectory On");

        // Only the exact strings Yes and No are acted on; any other stored value leaves the
        // objects and the toggle untouched.
        if(checkTrj == "Yes")
        {
            foreach (GameObject trj in trajectories)
            {
                trj.SetActive(true);
            }
            toggle.SetActive(true);

        }
        else if(checkTrj == "No")
        {
            foreach (GameObject trj in trajectories)
            {
                trj.SetActive(false);
            }
            toggle.SetActive(false);
        }
	}
	
	public void ToggleTrajectory () {

        trajectories = GameObject.FindGameObjectsWithTag("Trajectory");

        checkTrj = EncryptedPlayerPrefs.GetString("Is Trajectory On");

        // The same rule applies here: any other value changes nothing and saves nothing, so
        // toggling works only once the key holds Yes or No.
        if(checkTrj == "No")
        {
            foreach (GameObject trj in trajectories)
            {
                trj.SetActive(true);
            }
            toggle.SetActive(true);
            // Saved after the objects are switched, so the next Start restores this same state.
            EncryptedPlayerPrefs.SetString("Is Trajectory On", "Yes");

        }
        else if(checkTrj == "Yes")
        {
            foreach (GameObject trj in trajectories)
            {
                trj.SetActive(false);
            }
            toggle.SetActive(false);
            EncryptedPlayerPrefs.SetString("Is Trajectory On", "No");
        }
        Debug.Log("Toggle Called");
    }
}
