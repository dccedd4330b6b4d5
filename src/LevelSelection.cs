/*
 * Draws three fixed-size level buttons with immediate-mode GUI and loads build index 2, 3 or 4
 * when the matching button is clicked.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GUIStyle level1;
	public GUIStyle level2;
	public GUIStyle level3;
	public GUIStyle level4;
	public GUIStyle level5;
	public GUIStyle level6;
	public GUIStyle level7;
	public GUIStyle level8;
	public GUIStyle level9;
	public GUIStyle level10;
	public GUIStyle level11;
	public GUIStyle level12;
	public GUIStyle level13;
	public GUIStyle level14;
	public GUIStyle level115;
	public GUIStyle level16;
	public GUIStyle level17;
	public GUIStyle level18;
	public GUIStyle level19;
	public GUIStyle level20;
	
	void OnGUI()
	{
		// A zero scale would collapse every control, so the matrix is replaced only once
		// ScreenData holds a nonzero scale. The rects below are then multiplied by that scale.
		if (ScreenData.guiScale != Vector3.zero) {
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, ScreenData.guiScale);
		}
	
		// Button N loads scene index N+1; for example, button 1 loads index 2.
		if (GUI.Button ( new Rect (50, 50, 200, 200), "1", level1))
		{
			Application.LoadLevel(2);
			
		}
		
		if (GUI.Button ( new Rect (300, 50, 200, 200), "2", level2))
		{
			Application.LoadLevel(3);
			
		}
				
		if (GUI.Button ( new Rect (550, 50, 200, 200), "3", level3))
		{
			Application.LoadLevel(4);
			
		}
	}
}
