// Stand-in for the iTween plug-in's iTweenPath editor component: a named list of nodes, written from
// this project's calls (PathTest, SkullOnPath), not the plug-in's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static long created;
	long stamp;

	void Awake()
	{
		// Each instance (a clone from Instantiate too) gets its own list and a creation stamp.
		stamp = ++created;
		nodes = nodes != null ? new List<Vector3>(nodes) : new List<Vector3>();
	}

	/// <summary>
	/// The nodes of the enabled path named requestedName in the scene; when several share the name,
	/// the newest one. Null when there is none.
	/// </summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath best = null;
		foreach (iTweenPath p in FindObjectsOfType<iTweenPath>())
		{
			if (!p.isActiveAndEnabled || !string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase))
				continue;
			if (best == null || p.stamp > best.stamp || (p.stamp == best.stamp && p.GetInstanceID() > best.GetInstanceID()))
				best = p;
		}
		if (best == null)
		{
			Debug.Log("iTweenPath: no path named " + requestedName);
			return null;
		}
		return best.nodes.ToArray();
	}
}
