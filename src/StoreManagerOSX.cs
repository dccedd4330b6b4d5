/*
 * Wraps the macOS in-app purchase manager for coin packs and themes. Init registers every product
 * ID, fills coinsSKU with the six coin packs and subscribes the static handlers once, then asks
 * the store to load on every call. Purchases started with buyItem come back through
 * OnTransactionComplete, which grants coins or writes a theme unlock only in the Purchased state
 * and notifies GameManager for every state. Restore, verification and store-init results are only
 * reported through on-screen messages.
 */
using UnityEngine;

public class StoreManagerOSX
{
	// SKUs for the in-app purchases.
	public const string SKU_COINS_10 = "com.dallevan.rescuebirdsmac.coins10";
	public const string SKU_COINS_50 = "com.dallevan.rescuebirdsmac.coins50";
	public const string SKU_COINS_100 = "com.dallevan.rescuebirdsmac.coins100";
	public const string SKU_COINS_500 = "com.dallevan.rescuebirdsmac.coins500";
	public const string SKU_COINS_1000 = "com.dallevan.rescuebirdsmac.coins1000";	
	public const string SKU_COINS_5000 = "com.dallevan.rescuebirdsmac.coins5000";
	public const string SKU_THEME_01 = "com.dallevan.rescuebirdsmac.theme01";
	public const string SKU_THEME_02 = "com.dallevan.rescuebirdsmac.theme02";
	public const string SKU_THEME_03 = "com.dallevan.rescuebirdsmac.theme03";
	public const string SKU_THEME_04 = "com.dallevan.rescuebirdsmac.theme04";
	public const string SKU_THEME_05 = "com.dallevan.rescuebirdsmac.theme05";
	public const string SKU_THEME_06 = "com.dallevan.rescuebirdsmac.theme06";
	public const string SKU_THEME_07 = "com.dallevan.rescuebirdsmac.theme07";
	public const string SKU_THEME_08 = "com.dallevan.rescuebirdsmac.theme08";
	public const string SKU_THEME_09 = "com.dallevan.rescuebirdsmac.theme09";
	public const string SKU_THEME_10 = "com.dallevan.rescuebirdsmac.theme10";

	/// <summary>
	/// Guards the registration and subscriptions; subscribing a second time would run each
	/// callback, and so each grant, twice per event.
	/// </summary>
	static bool isInitialized = false;
	/// <summary>
	/// Null until Init first runs, then holds the six coin-pack IDs.
	/// </summary>
	public static string[] coinsSKU = null;

	public static void Init()
	{
		if(isInitialized == false)
		{			
			//populate some available products
			OSXInAppPurchaseManager.instance.addProductId(SKU_COINS_10);
			OSXInAppPurchaseManager.instance.addProductId(SKU_COINS_50);
			OSXInAppPurchaseManager.instance.addProductId(SKU_COINS_100);
			OSXInAppPurchaseManager.instance.addProductId(SKU_COINS_500);
			OSXInAppPurchaseManager.instance.addProductId(SKU_COINS_1000);
			OSXInAppPurchaseManager.instance.addProductId(SKU_COINS_5000);

			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_01);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_02);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_03);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_04);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_05);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_06);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_07);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_08);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_09);
			OSXInAppPurchaseManager.instance.addProductId(SKU_THEME_10);


			//example how populate list of consumable prodicts

			coinsSKU = new string[]
			{	SKU_COINS_10,
				SKU_COINS_50,
				SKU_COINS_100,
				SKU_COINS_500,
				SKU_COINS_1000,
				SKU_COINS_5000
			};

			// These are static methods, so they stay subscribed for the life of the app; only
			// onStoreKitInited removes itself, and only after a success.
			OSXInAppPurchaseManager.instance.OnTransactionComplete += OnTransactionComplete;
			OSXInAppPurchaseManager.instance.OnRestoreComplete += onRestoreTransaction;
			OSXInAppPurchaseManager.instance.OnVerificationComplete += onVerificationResponce;
			OSXInAppPurchaseManager.instance.OnStoreKitInitComplete += onStoreKitInited;

			isInitialized = true;
			
		}
		
		// Runs on every Init call, so calling Init again reloads the store without registering
		// products or handlers again.
		OSXInAppPurchaseManager.instance.loadStore(); 
	
	}

	public static void buyItem(string productId)
	{
		// The result arrives later through OnTransactionComplete, not from this call.
		OSXInAppPurchaseManager.instance.buyProduct(productId);
	}

	// Adds the coins and unlocks any in-app purchases that have been bought (or reinstalled if cleared).
	private static void UnlockProducts(string productIdentifier)
	{
		Debug.Log("Consume purchase succeded: " + productIdentifier);

		// Each coin SKU adds 1000 times its number; for example, SKU_COINS_50 adds 50000 coins.
		// Theme SKUs 01 to 10 map to index 0 to 9 of Strings.themeKeys and Strings.themeValues.
		switch (productIdentifier)
		{
			case SKU_COINS_10:
				AddCoins(10000);			
				break;
			case SKU_COINS_50:
				AddCoins(50000);			
				break;
			case SKU_COINS_100:
				AddCoins(100000);			
				break;
			case SKU_COINS_500:
				AddCoins(500000);			
				break;
			case SKU_COINS_1000:
				AddCoins(1000000);			
				break;
			case SKU_COINS_5000:
				AddCoins(5000000);			
				break;
			case SKU_THEME_01:
				UnlockTheme(Strings.themeKeys[0] , Strings.themeValues[0]);
				break;
			case SKU_THEME_02:
				UnlockTheme(Strings.themeKeys[1], Strings.themeValues[1]);
				break;
			case SKU_THEME_03:
				UnlockTheme(Strings.themeKeys[2], Strings.themeValues[2]);
				break;
			case SKU_THEME_04:
				UnlockTheme(Strings.themeKeys[3], Strings.themeValues[3]);
				break;
			case SKU_THEME_05:
				UnlockTheme(Strings.themeKeys[4], Strings.themeValues[4]);
				break;
			case SKU_THEME_06:
				UnlockTheme(Strings.themeKeys[5], Strings.themeValues[5]);
				break;
			case SKU_THEME_07:
				UnlockTheme(Strings.themeKeys[6], Strings.themeValues[6]);
				break;
			case SKU_THEME_08:
				UnlockTheme(Strings.themeKeys[7], Strings.themeValues[7]);
				break;
			case SKU_THEME_09:
				UnlockTheme(Strings.themeKeys[8], Strings.themeValues[8]);
				break;
			case SKU_THEME_10:
				UnlockTheme(Strings.themeKeys[9], Strings.themeValues[9]);
				break;
			// An unrecognised ID grants nothing and only logs a warning.
			default:
				Debug.LogWarning("Unknown SKU: " + productIdentifier);
				break;
		}

	}

	// Adds a specified number of coins
	public static void AddCoins(int coinAmountToAdd)
	{
		Player.AddPurchasedCoins(coinAmountToAdd, 0);
	}

	static void UnlockTheme(string key, string value)
	{
		// Theme ownership is stored as a key/value pair; for example, theme 03 writes
		// themeValues[2] under themeKeys[2]. The write happens before RefreshThemeUis is called.
		EncryptedPlayerPrefs.SetString(key, value);
		GameManager.RefreshThemeUis();
	}

	static void OnTransactionComplete(OSXStoreKitResponse responce)
	{
		Debug.Log("OnTransactionComplete: " + responce.productIdentifier);
		Debug.Log("OnTransactionComplete: state: " + responce.state.ToString());
		
		// Only Purchased grants anything; Deferred and Failed fall through with no effect, and
		// other states are not matched.
		switch(responce.state) {
		case OSXInAppPurchaseState.Purchased :
			UnlockProducts(responce.productIdentifier);
			break;
		case OSXInAppPurchaseState.Deferred :
			break;		
		case OSXInAppPurchaseState.Failed :
			break;	
		}
		// Called for every state, including failures, after any unlock has been applied.
		GameManager.TransactionComplete();
	}		

	public static void RestorePurchases() {
		OSXInAppPurchaseManager.instance.restorePurchases();
	}

	
	static void onRestoreTransaction (OSX_Result result) {
		// Shows a message for the outcome only; no items are granted in this handler.
		if(result.IsFailed) {
			OSXMessage.Create("Fail", "Restore Failed");
		}
		
		if(result.IsSucceeded) {
			OSXMessage.Create("Success", "Restore Success");
		}
	}


	static void onVerificationResponce(OSXStoreKitVerificationResponse responce) {
		// Only displays the status and logs the raw JSON; the verification status does not affect
		// any grant.
		OSXMessage.Create("Verification", "Transaction verification status: " + responce.status.ToString());
		Debug.Log("ORIGINAL JSON ON: " + responce.originalJSON);
	}

	static void onStoreKitInited(OSX_Result result) {
		if(result.IsSucceeded) {
			// Unsubscribes itself only on success, so after a failure, later init results still
			// reach this handler and show a message.
			OSXInAppPurchaseManager.instance.OnStoreKitInitComplete -= onStoreKitInited;
			OSXMessage.Create("Store", "Store Initialization Succeeded");
		}
		
		if(result.IsFailed) {
			OSXMessage.Create("Store", "Store Initialization Failed");
		}
	}
}
