/*
 * Pauses the game at scene start and shows a countdown on this object's Text, timed in real
 * seconds because scaled time stands still at a time scale of zero. After a three-second wait it
 * shows 3, 2 and 1 a second apart, then hides the text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDownManager : MonoBehaviour {

    private Text text;
    private float time;

    void Awake()
    {
        text = GetComponent<Text>();
    }

	// Use this for initialization
	void Start () {
        StartCountDown();
    }

    void Initiliaze()
    {

        text.enabled = true;
        Time.timeScale = 0f;
    }

    IEnumerator getReady()
    {

        yield return StartCoroutine(WaitForRealSeconds(3));

        text.text = "3";
        yield return StartCoroutine(WaitForRealSeconds(1));

        text.text = "2";

        // Play resumes as 2 appears, so the last two seconds of the countdown run over live
        // gameplay.
        Time.timeScale = 1f;

        yield return StartCoroutine(WaitForRealSeconds(1));

        text.text = "1";

        yield return StartCoroutine(WaitForRealSeconds(1));

        text.enabled = false;

    }

    IEnumerator WaitForRealSeconds(float waitTime)
    {
        // Polls the real clock each frame, which keeps advancing while Time.timeScale is 0.
        float endTime = Time.realtimeSinceStartup + waitTime;
        while (Time.realtimeSinceStartup < endTime)
        {
            yield return null;
        }
    }


    public void StartCountDown()
	{
        Initiliaze();

        StartCoroutine(getReady());
	}
	

}
