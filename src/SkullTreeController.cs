using UnityEngine;
using System.Collections;

public class SkullTreeController : MonoBehaviour 
{
    public Animator treeAnimation;
    public SkinnedMeshRenderer treeRenderer;
    public SphereCollider dummyColl;

    float breathWeight;

    /// <summary>
    /// Moves breathWeight back and forth between about 0 and 100 at 50 units per second while
    /// treeAnimation exists and is enabled. That drives the mouth blend shape and both collider radii.
    /// </summary>
    IEnumerator Start () 
    {
        SphereCollider mouthCol = GetComponent<SphereCollider>();
        bool forward = true;

        while (treeAnimation && treeAnimation.enabled)
        {
            if(forward)
            {
                breathWeight += Time.deltaTime * 50;

            }
            else
            {
                breathWeight -= Time.deltaTime * 50;
            }

            if(breathWeight >= 100)
            {
                forward = false;
            }
            else
            if(breathWeight <= 0)
            {
                forward = true;
            }

            // At breathWeight = 100 the mouth radius is about 3.46 and the dummy radius is about 0, so
            // the two radii always add up to 3.46.
            mouthCol.radius = breathWeight/28.9f;
            dummyColl.radius = 3.46f - mouthCol.radius;

            treeRenderer.SetBlendShapeWeight(1, breathWeight);


            yield return null;
        }

        treeRenderer.SetBlendShapeWeight(1, 0);
	
	}

    /// <summary>
    /// Only an object named exactly "power_ball" closes the tree. It does so over about one second,
    /// then stops the animator.
    /// </summary>
    IEnumerator OnCollisionEnter(Collision col)
    {
        if(col.gameObject.name == "power_ball")
        {
            float i = 0;
            while(i <100)
            {
                treeRenderer.SetBlendShapeWeight(0, i);
                treeRenderer.SetBlendShapeWeight(2, i);
                yield return null;
                i += Time.deltaTime*100;
            }
            treeAnimation.enabled = false;
        }
    }
}
