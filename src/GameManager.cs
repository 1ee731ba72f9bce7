/*
 * Runs the scene's pause menu, info screen and game-over flow. Awake caches canvases, score
 * labels, the ad component and the player's health by name or tag. Start restores health and score
 * saved by QuitAndSaveGame when its flag is set. Update opens the menu on Escape, Home or Menu
 * and, once the player's health reaches zero, schedules GameOver two seconds later; GameOver fills
 * the score labels, updates the stored record, resizes panels, shows the canvas, pauses and shows
 * an ad. The public methods serve as button handlers and set the time scale back to 1.
 */
using UnityEngine.UI;
using UnityEngine;

public class GameManager : MonoBehaviour {
    
    private Canvas canvas;
    private Canvas menuCanvas;
    private Canvas infoCanvas;
    private GameObject player;
    private DinasourHealth dinasourHealth;
    private ShowInterstitialAds interstitialAds;
    private GameObject[] resizablePanels;
    private Text maxScoreText;
    private Text currentScoreText;

    void Awake () {
        player = GameObject.FindGameObjectWithTag("Player");
        canvas = GameObject.Find("GameOverCanvas").GetComponent<Canvas>();
        menuCanvas = GameObject.Find("MenuCanvas").GetComponent<Canvas>();
        infoCanvas = GameObject.Find("InfoCanvas").GetComponent<Canvas>();
        
        maxScoreText = GameObject.Find("MaxScoreText").GetComponent<Text>();
        currentScoreText = GameObject.Find("CurrentScoreText").GetComponent<Text>();

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        interstitialAds = GameObject.Find("Ads").GetComponent<ShowInterstitialAds>();
        dinasourHealth = player.GetComponent<DinasourHealth>();

        resizablePanels = GameObject.FindGameObjectsWithTag("ResizablePanel");

    }

    void Start()
    {
        SplashScreen.Hide();

        // GetInt returns 0 for a missing key, so a first launch skips this.
        if (PlayerPrefs.GetInt("application_quited") == 1)
        {
            dinasourHealth.SetCurrentHealthByAidPack(PlayerPrefs.GetInt("current_health"));
            ScoreManager.score = PlayerPrefs.GetInt("current_score");
            // Clearing the level and lowering the flag means the saved state is restored on one
            // launch only.
            PlayerPrefs.SetInt("current_level", 0);
            PlayerPrefs.SetInt("application_quited", 0);
            PlayerPrefs.Save();
        }
    }


    void Update (){

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OpenMenuCanvas();
        }

        if (Input.GetKeyDown(KeyCode.Home))
        {
            OpenMenuCanvas();
        }

        if (Input.GetKeyDown(KeyCode.Menu))
        {
            OpenMenuCanvas();
        }

        // Checked every frame until GameOver enables the canvas; one GameOver is pending at a time.
        if (dinasourHealth.currentHealth <= 0
            && canvas.enabled == false && !IsInvoking("GameOver"))
            {
             
                // Invoke runs on scaled time, so an open pause menu holds back the game-over
                // screen until play resumes.
                Invoke("GameOver", 2f);
            }
    }

    void GameOver()
    {
        SetScoreTexts();
        ResizePanels();
        canvas.enabled = true;
        Time.timeScale = 0;
        interstitialAds.ShowInterstitial();
    }

    void SetScoreTexts()
    {
        int currentScore = ScoreManager.score;
        // Reads 0 when no record has been stored yet.
        int previousMaxScore = PlayerPrefs.GetInt("max_score");
        currentScoreText.text = "Score :" + ScoreManager.score;

        // The label shows the old record even when it is beaten: previous 500 and current 800
        // shows 500 and stores 800; previous 800 and current 500 shows 800 and keeps it.
        if (previousMaxScore > 0)
        {
            if (previousMaxScore > currentScore)
            {
                SetMaxScoreText(previousMaxScore);
            }
            else if (previousMaxScore < currentScore)
            {
                SetMaxScoreText(previousMaxScore);
                PlayerPrefs.SetInt("max_score", currentScore);
            }
            else
            {
                SetMaxScoreText(currentScore);
            }
        }
        else
        {
            // With no record above 0, this shows the stored value and saves the current score as
            // the record.
            SetMaxScoreText(previousMaxScore);
            PlayerPrefs.SetInt("max_score", currentScore);
        }
        
        PlayerPrefs.Save();
    }

    void SetMaxScoreText(int val)
    {
        maxScoreText.text = "Max Score :" + val;
    }

    void OpenMenuCanvas()
    {
        menuCanvas.enabled = true;
        Time.timeScale = 0;
    }

    public void ReStartGame()
    {
        Time.timeScale = 1;
        // Reloads the current scene, except that scene 0 leads to scene 1.
        Application.LoadLevel(Application.loadedLevel == 0 ? 1 : Application.loadedLevel);
        interstitialAds.RefreshInterstitial();
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
        infoCanvas.enabled = false;
        menuCanvas.enabled = false;
    }

    public void QuitGame()
    {
        Time.timeScale = 1;
        Application.Quit();
    }

    public void QuitAndSaveGame()
    {
        // Start reads these keys back on the next launch.
        PlayerPrefs.SetInt("current_level", Application.loadedLevel);
        PlayerPrefs.SetInt("current_health", dinasourHealth.currentHealth);
        PlayerPrefs.SetInt("current_score", ScoreManager.score);
        PlayerPrefs.SetInt("application_quited", 1);
        PlayerPrefs.Save();
        Time.timeScale = 1;
        Application.Quit();
    }

    public void ShowInfoCanvas()
    {
        ResizePanels();
        Time.timeScale = 0;
        infoCanvas.enabled = true;
    }

    private void ResizePanels()
    {
        // In portrait, where height exceeds width, each panel's top and bottom edges are pulled
        // 550 units in from its anchors; in landscape only 50.
        float offsetMaxVal = -550;
        float offsetMinVal = 550;

        if (Screen.width >= Screen.height)
        {
            offsetMaxVal = -50;
            offsetMinVal = 50;
        }

        foreach (GameObject gameObject in resizablePanels)
        {
            RectTransform rect = gameObject.GetComponent<RectTransform>();
            // Only the vertical offsets change; horizontal offsets are kept as they are.
            rect.offsetMax = new Vector2(rect.offsetMax.x, offsetMaxVal);
            rect.offsetMin = new Vector2(rect.offsetMin.x, offsetMinVal);
        }
    }
}
