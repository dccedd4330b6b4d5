/*
 * Keeps one AudioSource in step with the "IsFxOff" preference and with the pause, resume and win
 * events of GameManager. Handlers are added in OnEnable and removed in OnDisable. ToggleAll
 * reapplies the preference on enable, on start and when the application returns from pause.
 * wasPlaying records that PauseSound cut playback, so ResumeSound restarts only a sound it
 * stopped.
 */
using UnityEngine;
public class SoundController : MonoBehaviour {
	AudioSource fxSource;
	bool wasPlaying = false;

	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus==false)
			ToggleAll();
	}

	void OnEnable()
	{
		GameManager.OnToggleFxAudio += ToggleFx;
		GameManager.OnGamePaused += PauseSound;
		GameManager.OnGameResumed += ResumeSound;
		GameManager.OnGameWon += PauseSound;
		// On first activation OnEnable runs before Start, so fxSource is still null here and this
		// call does nothing; Start repeats it.
		ToggleAll();
	}
	
	void OnDisable()
	{
		GameManager.OnToggleFxAudio -= ToggleFx;
		GameManager.OnGamePaused -= PauseSound;
		GameManager.OnGameResumed -= ResumeSound;
		GameManager.OnGameWon -= PauseSound;
	}
	void Start () {
		fxSource = GetComponent<AudioSource>();
		ToggleAll();
	}

	/*-----------Methods -------------*/
	void PauseSound()
	{
		if(!(PlayerPrefsX.GetBool("IsFxOff")) && fxSource!=null)
			if(fxSource.isPlaying)
		{
			wasPlaying = true;
			fxSource.Pause();
		}
	}

	void ResumeSound()
	{
		if(!(PlayerPrefsX.GetBool("IsFxOff")) && fxSource!=null)
			if(!fxSource.isPlaying && wasPlaying)
		{	
			wasPlaying = false;
			fxSource.Play();
		}
	}

	void ToggleFx()
	{
		if(!PlayerPrefsX.GetBool("IsFxOff"))
		{
			if(fxSource!=null)
			{
				// Looping sources are played or paused, while one-shot sources are only enabled or
				// disabled.
				if(fxSource.loop){
					fxSource.enabled = true;
					fxSource.Play();
				}
				else{	
					// playOnAwake is cleared so that enabling the source does not start it
					// playing.
					if(fxSource.playOnAwake)	fxSource.playOnAwake=false;
					fxSource.enabled = true;
				}
			}
		}
		else
		{
			if(fxSource!=null)
			{
				if(fxSource.loop)	fxSource.Pause();
				else 	fxSource.enabled = false;
			}
		}
	}
	void ToggleAll()
	{
		ToggleFx();
	}
	 
	/*-----------Methods -------------*/
}
