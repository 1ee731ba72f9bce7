/*
 * In Awake, moves HUD elements down by an amount that scales with screen height, keeping the
 * offset proportional across resolutions. Score, health and the first task text sit one eighth of
 * the height below their anchors, the second task text 70 units lower still and the three images
 * 30 units lower. Positions are set once and are not updated if the screen size changes later.
 */
using UnityEngine;

public class UIAdjuster : MonoBehaviour {

    public GameObject healthUIGameObj;
    public GameObject scoreTextGameObj;
    public GameObject taskText1GameObj;
    public GameObject taskText2GameObj;
    public GameObject imageMeatGameObj;
    public GameObject imageStarGameObj;
    public GameObject imageSnowflakeGameObj;

    private int screenHeight;
    private int distanceFromTop;

    void Awake()
    {
        RectTransform healthUI = healthUIGameObj.GetComponent<RectTransform>();
        RectTransform scoreText = scoreTextGameObj.GetComponent<RectTransform>();
        RectTransform taskText = taskText1GameObj.GetComponent<RectTransform>();
        RectTransform taskText2 = taskText2GameObj.GetComponent<RectTransform>();
        RectTransform imageMeat = imageMeatGameObj.GetComponent<RectTransform>();
        RectTransform imageStar = imageStarGameObj.GetComponent<RectTransform>();
        RectTransform imageSnowflake = imageSnowflakeGameObj.GetComponent<RectTransform>();

        screenHeight = Screen.height;
        // Integer division: a height of 1080 gives 2160 / 16 = 135, and 1000 gives 125.
        distanceFromTop = (2 * screenHeight) / 16;

        scoreText.anchoredPosition = new Vector2(scoreText.anchoredPosition.x, -distanceFromTop);
        healthUI.anchoredPosition = new Vector2(healthUI.anchoredPosition.x, -distanceFromTop);
        taskText.anchoredPosition = new Vector2(taskText.anchoredPosition.x, -distanceFromTop);

        // At a height of 1080 this is 135 + 70 = 205 below the anchor.
        taskText2.anchoredPosition = new Vector2(taskText2.anchoredPosition.x, -distanceFromTop - 70);

        AdjustImageAnchoredPosition(imageMeat);
        AdjustImageAnchoredPosition(imageStar);
        AdjustImageAnchoredPosition(imageSnowflake);

    }

    void AdjustImageAnchoredPosition(RectTransform rt)
    {
        // At a height of 1080 the images sit at -165.
        rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -distanceFromTop - 30);
    }

}
