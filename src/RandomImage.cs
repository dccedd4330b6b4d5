/*
 * Shows a random sprite from images each time the object is enabled. The integer Random.Range
 * excludes images.Length, so the index stays inside the array.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomImage : MonoBehaviour {

	public Sprite[] images;
	private Image imageComponent;

	void Awake(){
		imageComponent = GetComponent<Image>();
	}

	void OnEnable(){
		int randomSelector = Random.Range(0, images.Length);
		imageComponent.sprite = images[randomSelector];
	}


}
