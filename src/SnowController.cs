/*
 * Hides this object's first child after a delay; a new request restarts the timer.
 */
using UnityEngine;

public class SnowController : MonoBehaviour
{
    public void HideAfterSeconds(float sn)
    {
        CancelInvoke("Hide");
        Invoke("Hide", sn);
    }

    void Hide()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }


}
