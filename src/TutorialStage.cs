/*
 * Advances through the tutorial stage objects each time GameManager reports a won stage, and loads
 * level "01 - 01" after the last stage.
 */
using UnityEngine;

public class TutorialStage : MonoBehaviour {

    [SerializeField]
    private GameObject[] stages;
    private int stageIndex;

    void OnEnable()
    {
        GameManager.OnTutorialStageWon += StageWon;
    }
    void OnDisable()
    {
        GameManager.OnTutorialStageWon -= StageWon;
    }
	// Use this for initialization
	void Start ()
    {
        stageIndex = 0;
	}

    void StageWon()
    {
        // With N stages, wins 1 to N-1 advance and reset the ball, and the Nth win loads the
        // level; for example, 3 stages need 3 wins.
        if(stageIndex < stages.Length-1)
        {
            NextStage();
            GameManager.BallDied();
        }
        else
        {
            GameManager.LoadLevel("01 - 01");
        }
    }

    void NextStage()
    {
        // The current stage is switched off and the next one on before the index moves forward.
        stages[stageIndex].SetActive(false);
        stages[stageIndex + 1].SetActive(true);
        stageIndex += 1;
    }
}
