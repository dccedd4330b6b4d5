// Stand-in for the Android Native plug-in's billing manager (AndroidInAppPurchaseManager): written from
// this project's call (ShowInappPrice), not the plug-in's code. Nothing in the game loads it, so the
// inventory stays unloaded until the host's own call (LoadInventory) gives it products.
using System.Collections.Generic;
using UnityEngine;

public class AndroidProduct
{
	public string LocalizedPrice;

	public AndroidProduct(string sku, string localizedPrice)
	{
		LocalizedPrice = localizedPrice;
	}
}

public class AndroidInventory
{
	public readonly List<AndroidProduct> Products = new List<AndroidProduct>();
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public bool IsInventoryLoaded { get; private set; }
	public AndroidInventory Inventory { get; private set; } = new AndroidInventory();

	/// <summary>Host side: loads the inventory with these products (in sku index order).</summary>
	public void LoadInventory(params AndroidProduct[] products)
	{
		Inventory = new AndroidInventory();
		Inventory.Products.AddRange(products);
		IsInventoryLoaded = true;
		Debug.Log("AndroidInAppPurchaseManager: inventory loaded, " + products.Length + " products");
	}
}
