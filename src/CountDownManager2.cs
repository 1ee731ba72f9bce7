/*
 * Pauses the game, shows an interstitial ad and counts 3, 2, 1 on this object's Text a real second
 * apart. When the count ends it hides the countdown and the nextLevel text, resumes play and
 * refreshes the interstitial. The waits use the real clock because scaled time does not advance
 * while paused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDownManager2 : MonoBehaviour {

    private Text text;
    private float time;
    public Text nextLevel;

    private ShowInterstitialAds interstitialAds;

    void Awake()
    {
        text = GetComponent<Text>();
        // Looked up in Awake so the ad component is ready when Start calls StartCountDown.
        interstitialAds = GameObject.Find("Ads").GetComponent<ShowInterstitialAds>();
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

        text.text = "3";
        yield return StartCoroutine(WaitForRealSeconds(1));

        text.text = "2";
        yield return StartCoroutine(WaitForRealSeconds(1));


        text.text = "1";

        yield return StartCoroutine(WaitForRealSeconds(1));

        text.enabled = false;
        nextLevel.enabled = false;
        // Play resumes only after 1 has been shown, so the whole count runs paused.
        Time.timeScale = 1f;

        interstitialAds.RefreshInterstitial();
    }

    IEnumerator WaitForRealSeconds(float waitTime)
    {
        float endTime = Time.realtimeSinceStartup + waitTime;
        while (Time.realtimeSinceStartup < endTime)
        {
            yield return null;
        }
    }


    public void StartCountDown()
	{
        Initiliaze();
        interstitialAds.ShowInterstitial();
        StartCoroutine(getReady());
	}
	

}
