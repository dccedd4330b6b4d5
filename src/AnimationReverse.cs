using UnityEngine;

public class AnimationReverse : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		//if its a legacy animation	
		if(GetComponent<Animation>())
		{
			foreach (AnimationState state in GetComponent<Animation>())
			{
				// Random.Range accepts reversed bounds, so this still yields a negative speed
				// between -0.3 and -0.5 and plays backwards.
				state.speed = Random.Range(-0.3f,-0.5f);
			}
		}
		
		else {
			// if its a mechanim animation
			Animator _Anim = GetComponent<Animator>();
			
			if(_Anim)
			{
				// A negative Animator speed plays states backwards, here at 20 to 30 percent of
				// normal rate.
				_Anim.speed = Random.Range(-0.2f,-0.3f);
				Debug.Log("Reverse speed = "+_Anim.speed);
			}
		}
		
	}
}
