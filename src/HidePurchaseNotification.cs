/*
 * Deactivates this notification when GameManager reports a completed transaction while it is
 * enabled.
 */
using UnityEngine;

public class HidePurchaseNotification : MonoBehaviour {

	void OnEnable () {
		GameManager.OnTransactionComplete += Hideme;
	}

	void OnDisable () {
		GameManager.OnTransactionComplete -= Hideme;
	}
	
	void Hideme () {
		this.gameObject.SetActive(false);
	}
}
