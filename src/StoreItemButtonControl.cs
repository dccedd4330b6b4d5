/*
 * Cycles a store button through its quantity and price options on each click, writing the current
 * option into two Text fields. Start registers the click listener, caches the option count and
 * shows index 0. Each click then moves to the next index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;

[Serializable]
public class QuantityControl{

	public int quantity;
	public float price;
}

public class StoreItemButtonControl : MonoBehaviour {

	public QuantityControl[] quantity;
	public Text quantityTxt;
	public Text priceTxt;
	private Button button;
	private int quantityLength;
	private int index;

	void Start() {

		button = GetComponent<Button>();
		button.onClick.AddListener(() => {
			SwapQuantity();
		});

		index = 0;
		quantityLength = quantity.Length;
		AssignNewQuantity ();


	}

	//"main" functions
	void SwapQuantity(  ){

		// The index wraps after the last entry: with three options it goes 0, 1, 2, then back to
		// 0.
		if(index < quantityLength - 1){
			index++;
		} else {
			index = 0;
		}
		AssignNewQuantity ();
	}

	void AssignNewQuantity(  ){
		quantityTxt.text = quantity [index].quantity.ToString ();
		priceTxt.text = "$" + quantity [index].price.ToString ();
	}

}
