// Stand-in for the payment SDK's Unity bridge (SDKUnityCore, SDKUnityProtocolKeys, Product): a billing
// stand-in written from this project's calls (Demo), not the SDK's code. It logs and keeps its state;
// pay always answers unpaid, and the product list holds only what the host configured.
using System.Collections.Generic;
using UnityEngine;

public static class SDKUnityProtocolKeys
{
	public const string APP_ID = "appId";
	public const string PRI_KEY = "priKey";
	public const string PUB_KEY = "pubKey";
	public const string APP_NAME = "appName";
}

public class Product
{
	public string name;

	public Product(string name) { this.name = name; }
}

public static class SDKUnityCore
{
	public const string Unpaid = "unpaid";

	static readonly List<Product> products = new List<Product>();

	public static bool Initialized { get; private set; }
	public static string InitJson { get; private set; }
	public static string LastPayJson { get; private set; }
	/// <summary>The answer to the last pay call: always "unpaid"; null before any.</summary>
	public static string LastPayResult { get; private set; }
	public static int PayCount { get; private set; }
	public static bool Exited { get; private set; }

	static SDKUnityCore()
	{
		UnityHost.OnReset += () =>
		{
			products.Clear();
			Initialized = Exited = false;
			InitJson = LastPayJson = LastPayResult = null;
			PayCount = 0;
		};
	}

	/// <summary>Host side: the products getProductList answers (empty by default).</summary>
	public static void SetProducts(params string[] names)
	{
		products.Clear();
		foreach (string n in names)
			products.Add(new Product(n));
	}

	public static void init(string json)
	{
		Debug.Log("SDKUnityCore.init: " + json);
		InitJson = json;
		Initialized = true;
		Exited = false;
	}

	public static void pay(string json)
	{
		Debug.Log("SDKUnityCore.pay: " + json + " -> " + Unpaid);
		LastPayJson = json;
		LastPayResult = Unpaid;
		PayCount++;
	}

	public static List<Product> getProductList()
	{
		Debug.Log("SDKUnityCore.getProductList: " + products.Count + " products");
		return new List<Product>(products);
	}

	public static void exitSDK()
	{
		Debug.Log("SDKUnityCore.exitSDK");
		Exited = true;
		Initialized = false;
	}
}
