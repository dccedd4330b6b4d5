// Stand-in for the Stan's Assets OS X in-app purchase plug-in (OSXInAppPurchaseManager and its result
// types): a billing stand-in written from this project's calls (StoreManagerOSX), not the plug-in's code.
// It answers unpaid: a purchase fails unless a test's own call (MarkPaid) marked that product paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum OSXInAppPurchaseState { Purchased, Deferred, Failed }

public class OSX_Result
{
	public OSX_Result(bool succeeded) { IsSucceeded = succeeded; }

	public bool IsSucceeded { get; private set; }
	public bool IsFailed { get { return !IsSucceeded; } }
}

public class OSXStoreKitResponse
{
	public string productIdentifier;
	public OSXInAppPurchaseState state;
}

public class OSXStoreKitVerificationResponse
{
	public int status;
	public string originalJSON;
}

/// <summary>A native dialog: only the last one is kept (Last).</summary>
public class OSXMessage
{
	public string message;

	public static OSXMessage Last { get; private set; }

	static OSXMessage()
	{
		UnityHost.OnReset += () => Last = null;
	}

	public static OSXMessage Create(string title, string message)
	{
		Debug.Log("OSXMessage: " + title + ": " + message);
		Last = new OSXMessage { message = message };
		return Last;
	}
}

public class OSXInAppPurchaseManager
{
	static OSXInAppPurchaseManager current;
	static readonly Dictionary<string, bool> paid = new Dictionary<string, bool>();

	static OSXInAppPurchaseManager()
	{
		UnityHost.OnReset += () => { current = null; paid.Clear(); };
	}

	public static OSXInAppPurchaseManager instance
	{
		get
		{
			if (current == null)
				current = new OSXInAppPurchaseManager();
			return current;
		}
	}

	/// <summary>
	/// Test side: marks productId paid, so buying it answers Purchased. A consumable is not restored.
	/// </summary>
	public static void MarkPaid(string productId, bool consumable = false)
	{
		paid[productId] = consumable;
	}

	public event Action<OSX_Result> OnStoreKitInitComplete;
	public event Action<OSXStoreKitResponse> OnTransactionComplete;
	public event Action<OSX_Result> OnRestoreComplete;
	public event Action<OSXStoreKitVerificationResponse> OnVerificationComplete;

	public readonly List<string> ProductIds = new List<string>();
	public bool IsStoreLoaded { get; private set; }

	/// <summary>Every purchase answer given, in order.</summary>
	public readonly List<OSXStoreKitResponse> Transactions = new List<OSXStoreKitResponse>();

	public void addProductId(string productId)
	{
		if (!ProductIds.Contains(productId))
			ProductIds.Add(productId);
	}

	public void loadStore()
	{
		IsStoreLoaded = true;
		OnStoreKitInitComplete?.Invoke(new OSX_Result(true));
	}

	public void buyProduct(string productId)
	{
		bool ok = IsStoreLoaded && ProductIds.Contains(productId) && paid.ContainsKey(productId);
		Complete(productId, ok ? OSXInAppPurchaseState.Purchased : OSXInAppPurchaseState.Failed);
	}

	/// <summary>Delivers again every registered non-consumable product a test marked paid, then reports.</summary>
	public void restorePurchases()
	{
		if (IsStoreLoaded)
			foreach (string id in ProductIds.ToArray())
				if (paid.TryGetValue(id, out bool consumable) && !consumable)
					Complete(id, OSXInAppPurchaseState.Purchased);
		OnRestoreComplete?.Invoke(new OSX_Result(IsStoreLoaded));
	}

	void Complete(string productId, OSXInAppPurchaseState state)
	{
		var response = new OSXStoreKitResponse { productIdentifier = productId, state = state };
		Transactions.Add(response);
		OnTransactionComplete?.Invoke(response);
	}
}
