/*
 * On Start, runs one iTween on this object. MoveTo moves along the chosen axis to value, and
 * RotateTo adds value to the rotation about that axis. Both use the set time, delay, easing and
 * loop type, which is ping-pong by default.
 */
using UnityEngine;

public class ITweenMoRe : MonoBehaviour {
	public Transition transition;
	public Axis axis;
	public float value;
	public float time = 1f;
	public float delay;
	public iTween.LoopType loopType = iTween.LoopType.pingPong;
	public iTween.EaseType easeType;
	
	public enum Axis
	{
		x,
		y,
		z,
	}
	
	
	public enum Transition
	{
		MoveTo,
		RotateTo
	}
	
	// Use this for initialization
	void Start () {
		switch(transition)
		{
		case Transition.MoveTo:
			MoveTo();
			break;
		case Transition.RotateTo:
			RotateTo();
		break;
		}
	}
	
	void MoveTo()
	{
		// The axis enum's name, "x", "y" or "z", is used as the iTween hash key, so the members
		// must stay lower-case.
		iTween.MoveTo(gameObject, iTween.Hash(axis.ToString(),value,  "time", time,"delay",delay,"easetype",easeType,"looptype",loopType));
		
	}
	
	void RotateTo()
	{
		iTween.RotateAdd(gameObject, iTween.Hash(axis.ToString(),value,  "time", time,"delay",delay,"easetype",easeType,"looptype",loopType));
		
	}
}
