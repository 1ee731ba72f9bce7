/*
 * Runs a timed loop of on-screen tasks through Invoke chains. Each step shows text, and for
 * pickups an icon, and spawns its pickup at every object point. It clears the text 5 seconds later
 * and schedules the next step, and the snowflake step schedules the attack step again. Spawned
 * pickups are parented to their point and destroyed after 22 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskManager : MonoBehaviour
{
    public GameObject taskTextGameObj1;
    public GameObject taskTextGameObj2;
    public GameObject imageMeat, imageStar, imageSnowflake;
    Text taskText1;
    Text taskText2;
    public Transform[] objectPoints;

    [Header("Pickable Game Objects")]
    public GameObject letterObject;
    public GameObject meatObject;
    public GameObject starObject;
    public GameObject snowFlakeObject;
    private Vector3 position;

    void Awake()
    {
        taskText1 = taskTextGameObj1.GetComponent<Text>();
        taskText2 = taskTextGameObj2.GetComponent<Text>();
        // Texts and icons are cleared in Awake, so nothing shows during the first 5 seconds.
        ClearTaskText();

        DisableImages();

    }

    void Start()
    {
        DisableImages();
        CallTasks();
    }

    /// <summary>
    /// The task cycle starts 5 seconds after Start and then repeats through attack, letters, meat,
    /// star, snowflake and back to attack.
    /// </summary>
    void CallTasks()
    {
        Invoke("CallAttakTask", 5f);
    }

    void CallAttakTask()
    {
        taskText1.text = "attack dinasours and spiders!";
        Invoke("ClearTaskText", 5f);
        // The attack step spawns nothing, so the letter step follows after 7 seconds; each pickup
        // step waits 25 seconds, 3 more than its pickups live. One full cycle takes 7 + 25 × 4 =
        // 107 seconds.
        Invoke("CallLetterTask", 7f);
    }
    void CallLetterTask()
    {
        taskText1.text = "collect letters 'D,I,N,O' for +10p";
        CreateTask(letterObject);
        Invoke("ClearTaskText", 5f);
        Invoke("CallMeatTask", 25f);
    }
    void CallMeatTask()
    {
        taskText1.text = "collect";
        imageMeat.SetActive(true);
        taskText2.text = "for +Speed!";
        CreateTask(meatObject);
        Invoke("ClearTaskTextsAndImages", 5f);
        Invoke("CallStarTask", 25f);
    }
    void CallStarTask()
    {
        taskText1.text = "collect";
        imageStar.SetActive(true);
        taskText2.text = "for extra points!";
        CreateTask(starObject);
        Invoke("ClearTaskTextsAndImages", 5f);
        Invoke("CallSnowFlakeTask", 25f);
    }
    void CallSnowFlakeTask()
    {
        taskText1.text = "collect";
        imageSnowflake.SetActive(true);
        taskText2.text = "for winter";
        CreateTask(snowFlakeObject);
        Invoke("ClearTaskTextsAndImages", 5f);
        Invoke("CallAttakTask", 25f);
    }

    void CreateTask(GameObject taskObj)
    {
        // A step reached while the time scale is zero still shows its text but spawns no pickups.
        if (Time.timeScale != 0)
        {
            for (int i = 0; i < objectPoints.Length; i++)
            {
                GameObject task = Instantiate(taskObj, objectPoints[i].position, objectPoints[i].rotation);
                task.transform.SetParent(objectPoints[i]);
                Destroy(task, 22f);
            }
        }
    }

    /// <summary>
    /// Like CreateTask but for one point chosen by Random.Range, whose integer upper bound is
    /// exclusive, so every index can be picked.
    /// </summary>
    void CreateTaskInRandomPlace(GameObject taskObj)
    {
        if (Time.timeScale != 0)
        {
            Transform point = objectPoints[Random.Range(0, objectPoints.Length)];
            GameObject task = Instantiate(taskObj, point.position, point.rotation);
            task.transform.SetParent(point);
            Destroy(task, 22f);
        }
    }

    void ClearTaskText()
    {
        taskText1.text = string.Empty;
        taskText2.text = string.Empty;
    }

    void ClearTaskTextsAndImages()
    {
        ClearTaskText();
        DisableImages();
    }

    void DisableImages()
    {
        imageMeat.SetActive(false);
        imageStar.SetActive(false);
        imageSnowflake.SetActive(false);
    }

}
