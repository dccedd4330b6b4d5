/*
 * Initialises the OSX store manager on Awake and, while enabled, forwards restore-purchases clicks
 * to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppController : MonoBehaviour {

	void OnEnable()
	{
		StoreButtonEvents.restorePurchases_OnClick += RestorePurchases;
	}

	void OnDisable()
	{
		StoreButtonEvents.restorePurchases_OnClick -= RestorePurchases;
	}

	void Awake()
	{
		StoreManagerOSX.Init();
	}

	void RestorePurchases()
	{
		StoreManagerOSX.RestorePurchases();
	}
}
