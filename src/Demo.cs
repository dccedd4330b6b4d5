/*
 * Draws four immediate-mode GUI buttons that drive a native SDK: initialise, pay, list products
 * and exit. Each click logs and then returns early on any platform other than Android, so the SDK
 * calls run only on Android. Arguments travel as a string-to-string dictionary that MiniJSON
 * serializes to JSON, keyed by constants from SDKUnityProtocolKeys. OnGUI can run several times
 * per frame, but a button reports true only in the pass where its click is handled.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
public class Demo :  MonoBehaviour{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI() 
	{
		if (GUILayout.Button("InitSDK", GUILayout.Width (200), GUILayout.Height (50)))
		{
			Debug.Log("Start InitSDK!");
			// The return ends the whole OnGUI pass, so the buttons after this one are not drawn in
			// that pass.
			if (Application.platform != RuntimePlatform.Android) return;
			
			//初始化SDK初始化方式
			string appId = string.Empty;
			string priKey = string.Empty;
			string pubKey = string.Empty;
			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic.Add(SDKUnityProtocolKeys.APP_ID, appId);
			dic.Add(SDKUnityProtocolKeys.PRI_KEY, priKey);
			dic.Add(SDKUnityProtocolKeys.PUB_KEY, pubKey);
			// The JSON object has three string fields under the protocol's key names, and this is
			// the only form init receives.
			string dicJson = Json.Serialize(dic); 
			SDKUnityCore.init(dicJson);
		}
		
		if (GUILayout.Button("Start Pay", GUILayout.Width (200), GUILayout.Height (50))) 
		{
			Debug.Log ("Start Pay!");
			if (Application.platform != RuntimePlatform.Android) return;
			
			//购买商品接入方式
			string gameName = "unity demo";
			Dictionary<string, string> dic = new Dictionary<string, string>();
			dic.Add(SDKUnityProtocolKeys.APP_NAME, gameName);
			string dicJson = Json.Serialize(dic);
			
			SDKUnityCore.pay(dicJson);
		}

		if(GUILayout.Button("Get ProductList", GUILayout.Width (200), GUILayout.Height (50)))
		{
			if (Application.platform != RuntimePlatform.Android) return;
			
			// The product list comes back already parsed into Product objects, and only each name
			// is logged.
			List<Product> plist = SDKUnityCore.getProductList();
			foreach(Product cell in plist)
			{
				Debug.Log ("Get ProductName:" + cell.name);
			}
		}

		if (GUILayout.Button("Exit", GUILayout.Width (200), GUILayout.Height (50)))
		{
			Debug.Log ("Exit!");
			if (Application.platform != RuntimePlatform.Android) return;
			SDKUnityCore.exitSDK();
		}
	}
}
