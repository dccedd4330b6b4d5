/*
 * Checks each frame until the Android purchase inventory has loaded, then writes "Buy Now" and the
 * localized price of the product at skuIndex into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ShowInappPrice : MonoBehaviour 
{
	[SerializeField] private int skuIndex;

	IEnumerator Start () 
	{
		while(!AndroidInAppPurchaseManager.Instance.IsInventoryLoaded)
		{
			yield return null;
		}

		GetComponent<Text>().text = "Buy Now\n"
			+ AndroidInAppPurchaseManager.Instance.Inventory.Products[skuIndex].LocalizedPrice;
	}
}
