/*
 * A ball that explodes on its first counted hit. OnCollisionEnter sorts the hit by tag, updates
 * the hit streak and score, spawns a blast at the contact point, freezes the rigidbody and starts
 * Blast. Blast hides the ball and grows its sphere collider to radius 3 while playing particles,
 * then reports the death and destroys the ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;


public class RangeBallControl : BallControl {

    public ParticleSystem rangeParticle;
    SphereCollider sc;
    bool didHitAny;
    Rigidbody rb;

    #region Behaviour_Methods
    public override void OnEnable() {
        base.OnEnable();
    }

    public override void OnDisable() {
        base.OnDisable();
    }

    public override void Start() {
        base.Start();
        rb = GetComponent<Rigidbody>();
        didHitAny = false;
        sc = GetComponent<SphereCollider>();
    }
    #endregion


    #region IEnumerator_Methods
    IEnumerator Blast() {
        var gs = gc.GetComponent<GultiControl>();
        gs.SetSelectedBall(null);

        Renderer[] rns = GetComponentsInChildren<Renderer>();
        float t = 0;
        foreach (Renderer rn in rns) {
            rn.enabled = false;
        }
        // Mathf.Lerp clamps t to 1, so the radius lands on exactly 3 once t reaches 1. At
        // deltaTime / 2 per frame, that takes about two seconds.
        while (sc.radius != 3) {
            sc.radius = Mathf.Lerp(sc.radius, 3, t);
            t += Time.deltaTime / 2.0f;
            rangeParticle.Play();
            yield return null;
        }
        GameManager.BallDied();
        Destroy(gameObject);
    }
    #endregion


    #region General_Methods
    public void OnCollisionEnter(Collision col) {

        // Only the first counted collision acts; later contacts, including those of the growing
        // collider, are ignored.
        if (!didHitAny) {
            if (lastPath) {
                lastPath.SetParent(null);
            }
            switch (col.gameObject.tag) {

                case "Target":
                    didHitAny = true;
                    UIMenu.didMiss = false;
                    UIMenu.didntMissCount++;
                    if (GetComponent<MeshRenderer>()) {
                        GetComponent<MeshRenderer>().enabled = false;
                    }

                    int birdPrice = 0;
                    if (col.gameObject.GetComponent<CageBlast>()) {
                        birdPrice = col.gameObject.GetComponent<CageBlast>().birdPrice;
                    }

                    Player.RunTimeScore(birdPrice, ballPrice);

                    // Summon Wish Bird
                    if (UIMenu.didntMissCount == 2) {
                        GameManager.SummonWishBird(new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z - 2.5f));
                    }
                    break;

                case "Enemy":
                    didHitAny = true;
                    break;
                case "Omor Pakhi":
                    didHitAny = true;

                    UIMenu.didMiss = false;
                    UIMenu.didntMissCount++;
                    break;

                case "Metal Ball":
                // Touching other balls returns early without setting didHitAny, so the ball stays
                // live for its next collision.
                case "Selected Ball":
                    return;
                default:
                    // Any other surface counts as a miss and resets the streak to 0.
                    didHitAny = true;
                    UIMenu.didntMissCount = 0;
                    break;
            }

            Instantiate(blast, col.contacts[0].point, Quaternion.identity);
            rb.constraints = RigidbodyConstraints.FreezeAll;
            StartCoroutine(Blast());
        }
    }
    #endregion
}
