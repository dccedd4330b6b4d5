/*
 * Plays the stretch clip while a ball is dragged, following GultiControl's rubberState, and plays
 * the whoosh, rescue and wrong cues on request. GameManager events set isDragging and reapply
 * volumes. The saved IsFxOff flag gates each play. EnableFx and DisableFx set every effect source,
 * including tagged balls found at call time, to full or zero volume.
 */
using UnityEngine;

public class AudioFxController : MonoBehaviour 
{
	public AudioClip gultiStretch;
	AudioSource gultiSource;
	AudioSource ballWhooshSource;
	
	public AudioClip rescueFxClip;
	AudioSource rescueFxSource;

	public AudioClip wrongFxClip;
	AudioSource wrongFxSource;
	
	GultiControl gc;
	bool isDragging;
	bool playStretch = true;
	bool isFxOn = true;

	void OnEnable()
	{
		// The handlers are removed in OnDisable, so a disabled or destroyed controller isn't
		// called by the static GameManager events.
		GameManager.OnToggleFxAudio += ToggleFxSound;
		GameManager.OnBallDragging += OnDraggingGulti;
		GameManager.OnBallShooting += OnShootingGulti;
	}

	void OnDisable()
	{
		GameManager.OnToggleFxAudio -= ToggleFxSound;
		GameManager.OnBallDragging -= OnDraggingGulti;
		GameManager.OnBallShooting -= OnShootingGulti;
	}

	void OnDraggingGulti()
	{
		isDragging = true;

	}

	void OnShootingGulti()
	{
		isDragging = false;
	}

	void Awake ()
	{
		// The sources are created here, before OnEnable subscribes, so a toggle set in another
		// Awake finds them when EnableFx or DisableFx set their volumes.
		gultiSource = gameObject.AddComponent<AudioSource>();
		gultiSource.clip = gultiStretch;
		gultiSource.volume = 1.0f;

		rescueFxSource = gameObject.AddComponent<AudioSource>();
		rescueFxSource.clip = rescueFxClip;

		wrongFxSource = gameObject.AddComponent<AudioSource>();
		wrongFxSource.clip = wrongFxClip;
	}

	void Start () 
	{
		isFxOn = !PlayerPrefsX.GetBool ("IsFxOff");

		playStretch = true;
		// Update reads gc every frame, so this object needs a GultiControl.
		gc = GetComponent<GultiControl> ();

		if(isFxOn)
		{
			EnableFx();
		}

		else
		{
			DisableFx();
		}

	}

	void Update () 
	{
		// The saved flag is re-read every frame rather than taken from isFxOn, so playback follows
		// the stored setting directly.
		if(isDragging && !PlayerPrefsX.GetBool("IsFxOff"))
		{
			// playStretch alternates, so the clip starts once per change to Stretching or Squashing,
			// not every frame.
			if(gc.rubberState == GultiControl.RubberState.Stretching && playStretch)
			{
				if (!gultiSource.isPlaying) 
				{
					gultiSource.Play();
				}
				playStretch = false;

			}

			else if(gc.rubberState == GultiControl.RubberState.Squashing && !playStretch)
			{
				if (!gultiSource.isPlaying) 
				{
					gultiSource.Play();
				}
				playStretch = true;

			}

		}

		// This check sits outside the drag check, so the clip stops as soon as the rubber is
		// Inactive, even while effects are off.
		if(gc.rubberState == GultiControl.RubberState.Inactive && gultiSource.isPlaying)
		{
			gultiSource.Stop(); 
		}

	}

	public void PlayBallWhoosh()
	{
		if(!PlayerPrefsX.GetBool("IsFxOff"))
		{
			// The ball is looked up by tag on each call, so whichever object is tagged Selected
			// Ball at that moment plays. Its AudioSource is enabled before Play.
			ballWhooshSource = GameObject.FindGameObjectWithTag ("Selected Ball").GetComponent<AudioSource> ();
			ballWhooshSource.enabled = true;
			ballWhooshSource.Play ();
		}
	}

	public void PlayRescueFx()
	{
		if(!PlayerPrefsX.GetBool ("IsFxOff"))
		{
			rescueFxSource.Play();
		}
	}

	public void PlayWrongFx()
	{
		if(!PlayerPrefsX.GetBool ("IsFxOff"))
		{
			wrongFxSource.Play();
		}
	}

	void ToggleFxSound()
	{
		// Volumes follow the setting the toggle has just saved.
		isFxOn = !PlayerPrefsX.GetBool("IsFxOff");
		if(isFxOn)
		{
			EnableFx();

		}

		else
		{
			DisableFx();
		}

		Debug.Log("Fx sound toggled = " + isFxOn);
	}

	void EnableFx()
	{
		gultiSource.volume = 1.0f;

		//Metal Balls
		GameObject[] metallBalls = GameObject.FindGameObjectsWithTag ("Metal Ball");
		foreach(GameObject ball in metallBalls)
		{
			ball.GetComponent<AudioSource>().volume = 1.0f;
		}

		//Selected Ball
		if(GameObject.FindGameObjectWithTag("Selected Ball"))
		{
			GameObject.FindGameObjectWithTag ("Selected Ball").GetComponent<AudioSource> ().volume = 1.0f;
		}

		//RescueFx
		rescueFxSource.volume = 1.0f;
		wrongFxSource.volume = 1.0f;


	}

	void DisableFx()
	{
		gultiSource.volume = 0.0f;
		
		//Metal Balls
		GameObject[] metallBalls = GameObject.FindGameObjectsWithTag ("Metal Ball");
		foreach(GameObject ball in metallBalls)
		{
			ball.GetComponent<AudioSource>().volume = 0.0f;
		}

		//Selected Ball
		if(GameObject.FindGameObjectWithTag("Selected Ball"))
		{
			GameObject.FindGameObjectWithTag ("Selected Ball").GetComponent<AudioSource> ().volume = 0.0f;
		}

		//RescueFx
		rescueFxSource.volume = 0.0f;
		wrongFxSource.volume = 0.0f;
	}
}
