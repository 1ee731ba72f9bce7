/*
 * A pickup that, when the Player enters, turns on the first child of every Snow-tagged object and
 * has each one's SnowController hide it 25 seconds later. The Snow list is captured once, in
 * Start.
 */
using UnityEngine;

public class SnowFlakeController : MonoBehaviour
{
    GameObject ligthGameObj;
    GameObject[] snowArray;
    // Start is called before the first frame update
    void Start()
    {
        transform.Rotate(new Vector3(90, 0, 0));
        // Objects tagged Snow that appear after Start are left out.
        snowArray = GameObject.FindGameObjectsWithTag("Snow");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            ShowSnow();
            // A second pickup restarts the hide timer.
            HideSnowAfter25sn();
            Destroy(this.gameObject);
        }
    }

    void ShowSnow()
    {
        if(snowArray == null)
        {
            return;
        }

        for(int i = 0; i < snowArray.Length; i++)
        {
            snowArray[i].transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    void HideSnowAfter25sn()
    {
        if (snowArray == null)
        {
            return;
        }

        for (int i = 0; i < snowArray.Length; i++)
        {
            snowArray[i].GetComponent<SnowController>().HideAfterSeconds(25f);
        }
    }
}
