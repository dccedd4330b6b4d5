/*
 * When the shot is fired, the selected dim ball drops its parent and turns on physics with its
 * collider off. 0.4 s later it clears the scene: it counts as a hit, blasts itself, then destroys
 * every active "Enemy" and "Target" object with effects, scoring each target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DimBallControl : BallControl {
    public GameObject fotasSound;
    bool shoot = true;
    #region Behaviour_Methods
    public override void OnEnable() {


        base.OnEnable();
        GameManager.OnBallShooting += this.OnShootingGulti;
    }



    public override void OnDisable() {
        base.OnDisable();
        GameManager.OnBallShooting -= this.OnShootingGulti;
    }

    public override void Start() {
        base.Start();
    }

    #endregion


    #region General_Methods
    public override void OnShootingGulti() {
        base.OnShootingGulti();
        // The shoot flag limits this to one run per ball, even if the shooting event fires again.
        if (gameObject.tag == "Selected Ball" && shoot == true) {
            shoot = false;
            transform.parent = null;
            GetComponent<Rigidbody>().isKinematic = false;
            // With the collider off, the ball hits nothing; its effect comes only from the timed
            // coroutine.
            GetComponent<Collider>().enabled = false;
            StartCoroutine(DestroyAll());
        }
    }
    #endregion


    #region IEnumerator_Methods
    IEnumerator DestroyAll() {
        yield return new WaitForSeconds(0.4f);

        UIMenu.didMiss = false;
        UIMenu.didntMissCount++;


        Instantiate(blast, transform.position, Quaternion.identity);
        GameManager.BallDied();
        if (GetComponent<MeshRenderer>()) {
            GetComponent<MeshRenderer>().enabled = false;
            Debug.Log("Destroy all hide ball material");
        }

        GameObject[] birds = GameObject.FindGameObjectsWithTag("Target");
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject g in enemies) {
            Instantiate(blast, g.transform.position, Quaternion.identity);
            // A "fat_skull" that sits under a SkullOnPath object also takes that parent object
            // with it.
            if (g.name == "fat_skull" && g.transform.parent.gameObject.GetComponent<SkullOnPath>()) {
                Instantiate(fotasSound, g.transform.position, Quaternion.identity);
                Destroy(g.transform.parent.gameObject);
            }
            Instantiate(fotasSound, g.transform.position, Quaternion.identity);
            Destroy(g);
        }
        foreach (GameObject g in birds) {
            // Targets without a CageBlast still score, with a bird price of 0; those with one also
            // get DemoFreeBird called before they are destroyed.
            int birdPrice = 0;
            if (g && g.GetComponent<CageBlast>()) {
                birdPrice = g.GetComponent<CageBlast>().birdPrice;
                g.GetComponent<CageBlast>().DemoFreeBird();
            }
            Player.RunTimeScore(birdPrice, ballPrice);
            if (g) {

                Instantiate(blast, g.transform.position, Quaternion.identity);
                Instantiate(fotasSound, g.transform.position, Quaternion.identity);

                Destroy(g);
            }
        }
        Debug.Log("Destroy all birds");
    }
    #endregion
}
