/*
 * Static setters and getter reach one flag through the last instance whose Awake ran; before any
 * Awake, instance is null.
 */
using UnityEngine;

public class GameMemory : MonoBehaviour {
    static GameMemory instance;
    bool isAllPowerBall;

	// Use this for initialization
	void Awake () {
        instance = this;
	
	}

    public static void SetAllPowerBall()
    {
        instance.isAllPowerBall=true;
    }

    public  static void SetAllNormalBall()
    {
        instance.isAllPowerBall = false;
    }

    public static bool IsAllPowerBall()
    {
        return instance.isAllPowerBall;
    }
}
