/*
 * Raises the static restorePurchases_OnClick event from a button handler. The null check skips
 * raising it when nothing has subscribed.
 */
using UnityEngine;

public class StoreButtonEvents : MonoBehaviour {

	public delegate void StoreItemOnClick(  );
	public static event StoreItemOnClick restorePurchases_OnClick;

	public void RestorePurchases(  ){
		if(restorePurchases_OnClick != null){
			restorePurchases_OnClick(  );
		}
	}
}
