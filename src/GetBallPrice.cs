/*
 * On each enable, fills its Text with the ball count and price stored at index in PurchaseBalls,
 * for example "10 Balls For 99".
 */
using UnityEngine;
using UnityEngine.UI;

public class GetBallPrice : MonoBehaviour {
    public int index;
    Text text;
    private void OnEnable()
    {
        text = GetComponent<Text>();
        FetchPrice();
    }

    // Use this for initialization
    void Start () {
	
	}

    void FetchPrice()
    {
        string count = PurchaseBalls.allBallCount[index].ToString();
        string price = PurchaseBalls.allBallPrice[index].ToString();
        text.text = count + " Balls For " + price;
    }
}
