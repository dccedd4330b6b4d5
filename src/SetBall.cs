/*
 * Places the ball the player will shoot at the shooter's position under the boat. The ball is
 * either a new copy of a balls entry chosen by type name or a random one of the level's "Metal
 * Ball" objects. GameManager events drive it: a camera reset places a level ball, a gift places an
 * inventory ball, and each shot lowers the last inventory ball's stock in BallRepository. Every
 * placed ball is retagged "Selected Ball" and passed to GultiControl and GameManager.BallSet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SetBall : MonoBehaviour 
{
	public GameObject[] balls ;

	private GameObject ballGo;
	private Transform boat;
    private Transform shooter;
    private GultiControl gc;
	private bool canSetBall = true;
 
	private int ballCount = 50;

	/// <summary>
	/// Each subscription here is removed in OnDisable, so a disabled or destroyed object no longer
	/// receives the static GameManager events.
	/// </summary>
	void OnEnable()
	{
		GameManager.OnCamReset += SetNewBall;
		GameManager.OnBallDragging += CanSetBall;
		GameManager.OnBallShooting += ReduceBallCount;
		GameManager.OnBallGift += SetGiftBall;
	}

	void OnDisable()
	{
		GameManager.OnCamReset -= SetNewBall;
		GameManager.OnBallDragging -= CanSetBall;
		GameManager.OnBallShooting -= ReduceBallCount;
		GameManager.OnBallGift -= SetGiftBall;
	}

    
	void Start()
    {
        boat = GameObject.FindGameObjectWithTag("Boat").transform;
        shooter = GameObject.FindGameObjectWithTag("Holder").transform;
	    
        gc = GetComponent<GultiControl>();

		StartCoroutine(BallSet());
    }

	IEnumerator BallSet()
	{
		yield return null;
		yield return null;
		SetNewBall();
	}

	void CanSetBall()
	{
		canSetBall = true;
	}

	public void SelectBall(string ballType)
	{
		// Maps a type name to its index in balls, and the indices don't follow the order of the
		// names: "SpinBall" is 7 and "GolaBall" is 2. An unknown name matches no case, so the
		// current ball stays.
		switch(ballType)
		{
		case "BeeBall":InstantiateBall(0);
			break;
		case "SpinBall":InstantiateBall(7);
			break;
		case "GolaBall":InstantiateBall(2);
			break;
		case "TransparentBall":InstantiateBall(9);
			break;
		case "TwoBall":InstantiateBall(10);
			break;
		case "ThreeBall":InstantiateBall(8);
			break;
		case "DimBall":InstantiateBall(1);
			break;
		case "PowerBall":InstantiateBall(6);
			break;
		case "TrjBall":InstantiateBall(3);
			break;
		case "PathorBall":InstantiateBall(5);
			break;
		case "SnowBall":InstantiateBall(4);
			break;
		case "WoodBall":InstantiateBall(11);
			break;
		}
	}

	void SetGiftBall(string ballName)
	{
		SelectBall(ballName);
	}

	void InstantiateBall(int index)
	{
		// Removal must come first, because RemoveOldBall destroys everything tagged "Selected
		// Ball"; run after placement, it would take the new ball too.
		RemoveOldBall();
		SetNewBall(index);
	}

	void RemoveOldBall()
	{
		GameObject[] removableBall = GameObject.FindGameObjectsWithTag("Selected Ball");
		GameObject beeLine = GameObject.FindGameObjectWithTag("Bee Target");
		GameObject traject = GameObject.FindGameObjectWithTag("Trajectory");
		
		if(removableBall.Length >0)
		{
			foreach(GameObject obj in removableBall)
			{
				Destroy(obj);
			}

			if(beeLine)
			{
				Destroy(beeLine);
			}

			if(traject)
			{
				Destroy(traject);
			}
		}
	}

	public void SetNewBall(int index)
	{
		ballGo = Instantiate(balls[index], new Vector3(-1.3f, -2, -3.2f), Quaternion.identity);
		ballGo.transform.SetParent(boat);
		ballGo.transform.position = shooter.position;
		// Copying the prefab name drops the "(Clone)" suffix that Instantiate adds.
		ballGo.name = balls[index].name;
		ballGo.tag = "Selected Ball";
		gc.SetSelectedBall(ballGo);
		GameManager.BallSet(ballGo);
		BallRepository.SetLastInventoryBall(index);
	}

	public void SetNewBall(GameObject mBall)
	{
		ballGo = mBall;
		ballGo.transform.SetParent(boat);
		ballGo.transform.position = shooter.position;
		ballGo.name = mBall.name;
		ballGo.tag = "Selected Ball";
		gc.SetSelectedBall(ballGo);
		GameManager.BallSet(ballGo);
	}

	void SetNewBall()
	{
		GameObject[] cloneBall = GameObject.FindGameObjectsWithTag("Metal Ball");

		// Runs only when the level has metal balls and GultiControl holds no selected ball.
		if(cloneBall.Length>0 && !gc.SelectedBall)
		{
			int index = Random.Range(0, cloneBall.Length);
			ballGo = cloneBall[index];
		
			ballGo.transform.SetParent(boat);
			ballGo.transform.position = shooter.position;

			// A level's own ball is no inventory ball, so a shot with it takes from no stock.
			BallRepository.SetLastInventoryBall(-1);
			ballGo.name = cloneBall[index].name;
			ballGo.tag = "Selected Ball";
	        gc.SetSelectedBall(ballGo);
			canSetBall = false;

			GameManager.BallSet(ballGo);
		}
	}

	void ReduceBallCount()
	{
		// For example, a stock of 5 becomes 4, and a stock of 0 or below is written as 0.
		ballCount  = BallRepository.GetBallCount(BallRepository.GetLastInventoryBall()) <= 0 ? 0 : BallRepository.GetBallCount(BallRepository.GetLastInventoryBall()) -1 ;
		BallRepository.SetBallCount(BallRepository.GetLastInventoryBall(), ballCount);
		GameManager.UpdateInventoryText();
	}
}
