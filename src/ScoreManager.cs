/*
 * Shows the shared score on this Text every frame and, unless nextLevelOpen is set, loads scene 2
 * once the score reaches 1200. Awake resets the static score because it survives scene loads.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    public static int score;
    private Text text;
    public bool nextLevelOpen;
    private int scoreForNextLevel = 1200;


    void Awake ()
    {
        text = GetComponent <Text> ();
        score = 0;
    }


    void Update ()
    {
        text.text = "SCORE: " + score;
        if(nextLevelOpen == false && score >= scoreForNextLevel)
        {
            Application.LoadLevel(2);
        }

    }
}
