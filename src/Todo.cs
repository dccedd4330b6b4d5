/*
 * Keeps a hard-coded list of task notes. PrintToDo logs, in cyan, only the entries that do not
 * start with '='.
 */
using UnityEngine;

public class Todo {

	string[] todos = {
		"=first time game launch ball gift",
		"=gift basic balls after 30 minutes if count = 0",
		"=sound control",				
		"=store layout",
		"=inapp purchases",		
		"=theme06 path error",		
		"=makorsa dulbe",		
		"=wish bird",			
		"=hattrick logic - for special and normal ball ratio",
        "=TNT element",
		"=social",
		"=bundle management",
		"=star page - bird will hold star",
		"=ball speed sometimes is very high",
		"=pause menu - leaderboard, achievements, fb, twitter icons",
		"=game center - leaderboard ids, achievement ids for OSX and IOS",
        "=TNT texture change to blast",
        "=wish bird - touch to gift",
        "=ball gift timer",
        "=score - side screen",
        "=spin ball - add trajectory",
        "=trajectory ball - trajectory not showing",
        "=two ball - game hang",
        "=pause window - size will be bigger",
        "=pause window - fb, twitter button size",
        "=inital gift ball count",
        "=wish window Go animation",
        "=wish bird - accidental blast",
        "=ball wait count down - if purchases ball, countdown doesn't stop and new ball count isn't shown",
		"=wish bird count reset",
		"initial ball count reset",
		"ball other hit sound missing",
		"wrong jar sound missing",
		"wish bird - disable"
	};

	public void PrintToDo()
	{
		foreach (string todo in todos) {
			// The '=' prefix excludes an entry; with the current list, four entries are logged.
			if (todo [0] != '=') {
				// Rich-text colour tags and a leading newline make each entry stand out in the
				// Unity console.
				Debug.Log ("<color=cyan>\n"+todo+"</color>");
			}
		}
	}
}
