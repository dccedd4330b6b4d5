using UnityEngine;

public class FrameRate : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	    if( Time.deltaTime > 0 )
	      GetComponent<GUIText>().text = ( Time.timeScale / Time.deltaTime ).ToString("f0") + "FPS";
	}
}
