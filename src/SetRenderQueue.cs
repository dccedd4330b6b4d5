/*
 * Gives this object's renderer its own copy of the shared material, set to a chosen render queue,
 * so other users of that material keep theirs.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour
{
	private Material mMat;
	public int renderQueue = 3000;

	// Use this for initialization
	void Start ()
	{
		Renderer rend = GetComponent<Renderer>();
		if (rend == null)
		{
			// Without a renderer here, the particle system's renderer is used.
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if (ps != null)
				rend = ps.GetComponent<Renderer>();
		}
		// If we found a renderer
		if (rend != null)
		{
			mMat = new Material(rend.sharedMaterial);
			mMat.renderQueue = renderQueue;
			rend.material = mMat;
		}
	}

	private void OnDestroy ()
	{
		// A material made with new Material is not released automatically, so the copy is
		// destroyed here.
		if (mMat != null) Destroy(mMat);
	}
}
