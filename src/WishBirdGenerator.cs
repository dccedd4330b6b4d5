/*
 * On each OnSummonWishBird event, spawns a random prefab from wishBirds at the given point with a
 * one-in-ten chance. It then sets the static hasGeneratedWishBird flag, which WishBirdHit clears.
 */
using UnityEngine;

public class WishBirdGenerator : MonoBehaviour {

	[SerializeField]GameObject[] wishBirds;
    public static bool hasGeneratedWishBird = false;

    void OnEnable()
    {
        GameManager.OnSummonWishBird += SummonWishBird;
    }
    
    void OnDisable()
    {
        GameManager.OnSummonWishBird -= SummonWishBird;
    }
    
    void SummonWishBird(Vector3 position)
    {
		// The integer Random.Range excludes its upper bound, giving 0 to 9.
		int summoned=Random.Range(0,10);
		if(summoned==5){//1 in 10 chance
			int randomNumber=Random.Range(0,wishBirds.Length);
			Instantiate(wishBirds[randomNumber],position,Quaternion.identity);
			hasGeneratedWishBird = true;
            
		}
	}
}
