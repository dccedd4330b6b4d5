/*
 * Moves this object along one iTweenPath chosen at random from its Skull_Path child. When iTween
 * reports completion, it spawns skullFx, hides its meshes and, a second later, tells GameManager
 * the game is lost.
 */
using UnityEngine;
using System.Collections;

public class SkullOnPath : MonoBehaviour 
{

	private GameObject path;
	private int selectedPathIndex;
	public float time = 30f;
	public iTween.EaseType easeType = iTween.EaseType.linear;
	public iTween.LoopType loopType;
	public GameObject skullFx;
	
	void Start () 
	{
		// Skull_Path must exist and carry at least one iTweenPath, because paths[0] is read.
		path = transform.Find("Skull_Path").gameObject;
		iTweenPath[] paths = path.GetComponents<iTweenPath>();

		int pathsCount = paths.Length;
		Debug.Log(paths[0].pathName);
		// With three paths, Random.Range returns 0, 1 or 2, since its int maximum is exclusive.
		selectedPathIndex = Random.Range(0, pathsCount);
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(paths[selectedPathIndex].pathName),"time", time, 
		                                      "orienttopath", false, "easeType", easeType, "loopType", loopType, "oncomplete", "ParticlePlay"));
	}

	void ParticlePlay()
	{
		Instantiate(skullFx, transform.position, Quaternion.identity);
	
		foreach(MeshRenderer rend in GetComponentsInChildren<MeshRenderer>())
		{
		    rend.enabled = false;
		}

		StartCoroutine(RestartGame());
	}

	IEnumerator RestartGame()
	{
		yield return new WaitForSeconds(1f);
		GameManager.GameLost();
	}
    
}
