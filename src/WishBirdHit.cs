/*
 * Frees a caged bird when it is clicked. Start finds the child that carries PathTest and the
 * Animator object below it. Each frame, a left click casts a ray from the main camera. If the ray
 * hits this exact object, the bird is freed and GameManager is told of the hit and of a ball
 * death. The generator flag is then cleared and the cage is destroyed.
 */
using UnityEngine;

public class WishBirdHit : MonoBehaviour {
    public GameObject cageBreakFx;
    // Casting a Ray
    Ray ray;
    RaycastHit hit;
    GameObject birdPath;
    GameObject birdAnim;

    void Start()
    {
        birdPath = GetComponentInChildren<PathTest>().gameObject;
        birdAnim = birdPath.GetComponentInChildren<Animator>().gameObject;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                // Only a hit on this object's own collider counts.
                if (hit.transform.gameObject == gameObject)
                {
                    FreeTheBird();
                    GameManager.WishBirdHit();
                    WishBirdGenerator.hasGeneratedWishBird = false;
                    GameManager.BallDied();
                    Destroy(gameObject);
                }
            }
        }
    }

    void FreeTheBird()
    {
        if (birdPath)
        {
            // Unparenting before Destroy keeps the bird and its path alive after the cage object
            // is removed.
            birdPath.transform.parent = null;
            birdPath.GetComponent<PathTest>().enabled = true;
        }
        // The rotation turns the bird 90 degrees about Y before its animator is switched on.
        birdAnim.transform.localRotation = Quaternion.Euler(0, 90, 0);
        if (cageBreakFx)
            Instantiate(cageBreakFx, transform.position, Quaternion.identity);
        birdAnim.GetComponent<Animator>().enabled = true;
    }
}
