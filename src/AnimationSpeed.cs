using UnityEngine;

/// <summary>
/// Gives each animated object a random playback rate at start so copies do not move in lockstep.
/// </summary>
public class AnimationSpeed : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		//if its a legacy animation	
		if(GetComponent<Animation>())
		{
			foreach (AnimationState state in GetComponent<Animation>())
			{
				// Legacy clips get 0.3 to 0.8, while Mecanim animators below get the slower 0.2 to
				// 0.3 range.
				state.speed = Random.Range(0.3f,0.8f);
			}
		}
		
		else {
			// if its a mechanim animation
			Animator _Anim = GetComponent<Animator>();
			
			if(_Anim)
			{
				_Anim.speed = Random.Range(0.2f,0.3f);
				Debug.Log("Speed = "+_Anim.speed);
			}
		}
		
	}
}
