/*
 * Reacts to the first collision with a Selected Ball. If the ball has a child named Special, this
 * object hides its renderers, scores enemyPrice with the ball's BallControl price, spawns
 * scoreText and destroys itself after one second. Any other ball reports a loss, unless the game
 * has already been won. It then shows the Failure Window with a message and triggers EnemyActivity
 * on enemy, detached from its parent, or else on this object. isGameWon is set through
 * GameManager.OnGameWon, which is subscribed only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHit : MonoBehaviour
{
    [SerializeField]
    private GameObject enemy;
    [SerializeField]
    private GameObject scoreText;
    public GameObject cageBreakFx;
    public int enemyPrice = 1500;

    private bool didHit;
    private bool isGameWon;

    void OnEnable()
    {
        GameManager.OnGameWon += GameManager_OnGameWon;
    }
    void OnDisable()
    {
        GameManager.OnGameWon -= GameManager_OnGameWon;
    }

    void GameManager_OnGameWon()
    {
        isGameWon = true;
    }

    void Start()
    {
        didHit = false;
        isGameWon = false;
    }

    void OnCollisionEnter(Collision col)
    {
        // didHit limits the handling to the first Selected Ball contact, so any later collision is
        // ignored.
        if (!didHit) switch (col.gameObject.tag)
        {
                case "Selected Ball":
                didHit = true;
                var special = col.transform.Find("Special");
                Instantiate(cageBreakFx, col.contacts[0].point, Quaternion.identity);
                var aSource = GetComponent<AudioSource>();
                // The sound plays only when effects are on in PlayerPrefsX and the source exists,
                // is active and is idle.
                if (aSource && !PlayerPrefsX.GetBool("IsFxOff") && !aSource.isPlaying && aSource.isActiveAndEnabled)
                {
                        aSource.Play();
                        print("Playing wrong audio");
                }
                if (special)
                    {
                    var rends = GetComponentsInChildren<Renderer>();
                    foreach (Renderer rend in rends)
                        rend.enabled = false;

                    var bc = col.transform.root.GetComponentInChildren<BallControl>();
                    var goldForBall = bc.ballPrice;

                    Player.RunTimeScore(enemyPrice, goldForBall);

                    if (scoreText)
                    {
                        Instantiate(scoreText, col.contacts[0].point, Quaternion.identity);
                    }
                    Destroy(gameObject, 1f);
                    }
                else if (!isGameWon)
                {
                    GameManager.GameLost();

                    // The window is found under the object tagged GameController. Its first Text
                    // gets the message, and its Animator gets the COME flag.
                    var wind = GameObject.FindGameObjectWithTag("GameController").transform.Find("UI/Canvas/Failure Window").gameObject;
                    wind.GetComponentInChildren<Text>().text = "Mission Failed!\nHit enemy with PowerBall!";
                        
                    wind.GetComponent<Animator>().SetBool("COME", true);

                    if (enemy)
                    {
                        enemy.transform.SetParent(null);
                        enemy.GetComponent<EnemyActivity>().DoActivity();
                           
                    }
                    else GetComponent<EnemyActivity>().DoActivity();
                }

                break;
        }

    }
}
