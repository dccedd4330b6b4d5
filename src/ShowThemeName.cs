/*
 * Component whose only method, Start, is empty, so attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShowThemeName : MonoBehaviour 
{

	void Start () 
	{
	
	}
}
