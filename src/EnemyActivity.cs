/*
 * DoActivity adds either a MoveTowardsCamera or a StretchSquash component, chosen by the
 * serialized field, and calls its EnableActivity. Each call adds a new component.
 */
using UnityEngine;

public class EnemyActivity : MonoBehaviour {

	[SerializeField]
	ActivityType activityType;

	enum ActivityType{
		MoveTowardsCamera,
		Stretch
	}
	
	public void DoActivity(){
		switch(activityType){
		case ActivityType.MoveTowardsCamera:
			MoveTowardsCamera moveToCam = gameObject.AddComponent<MoveTowardsCamera>();
			moveToCam.EnableActivity();
			break;
		case ActivityType.Stretch:
			StretchSquash stretch = gameObject.AddComponent<StretchSquash>();
			stretch.EnableActivity();
			break;
		}
	}
}
