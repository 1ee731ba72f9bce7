/*
 * Moves two terrain pieces forward in turn as this trigger meets objects tagged SideEndTag. The
 * first such entry only swaps the side-end controllers, enabling the second and disabling the
 * first. From the second entry on, MoveTerrainForward picks a piece by the parity of groundCount,
 * pushes it ahead along Z and enables that piece's side-end controller while disabling the other.
 * previous_terrain stops the same piece from being moved twice in a row.
 */
using UnityEngine;

public class SceneryScroller : MonoBehaviour {
    public GameObject terrain1;
    public GameObject terrain2;
    public GameObject sideEndController1;
    public GameObject sideEndController2;

    /// <summary>
    /// 20 × 100, so a moved piece jumps 2000 units ahead along Z.
    /// </summary>
    float moveValue = 20.00f * 100;

    private int groundCount;
    private GameObject previous_terrain;

    void Start()
    {
        groundCount = 0;
        // Marking terrain2 as last moved lets the first move, at a count of 2, shift terrain1.
        previous_terrain = terrain2;
    }

    void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.CompareTag("SideEndTag"))
        {
            groundCount++;
            if(groundCount >= 2)
            {
                MoveTerrainForward();
            } else
            {
                SetActiveStatus(sideEndController2, sideEndController1);
            }
        }
    }

    private void MoveTerrainForward()
    {
        GameObject activeTerrain = null;
        GameObject activeSideEnd = null;
        GameObject passiveSideEnd = null;
        // Even counts pick terrain1 and odd counts terrain2: counts 2, 3, 4 move terrain1,
        // terrain2, terrain1.
        if(groundCount % 2 == 0)
        {
            activeTerrain = terrain1;
            activeSideEnd = sideEndController1;
            passiveSideEnd = sideEndController2;
        } else
        {
            activeTerrain = terrain2;
            activeSideEnd = sideEndController2;
            passiveSideEnd = sideEndController1;
        }
        if(previous_terrain != activeTerrain)
        {
            previous_terrain = activeTerrain;
            activeTerrain.transform.position =
          new Vector3(activeTerrain.transform.position.x,
                      activeTerrain.transform.position.y,
                      activeTerrain.transform.position.z + moveValue);

            SetActiveStatus(activeSideEnd, passiveSideEnd);

        } else
        {
            // Nothing moves here, and the increment is undone so groundCount keeps its value from
            // before this entry.
            groundCount--;
        }
    }

    void SetActiveStatus(GameObject activeObj, GameObject passivateObj)
    {
        activeObj.SetActive(true);
        passivateObj.SetActive(false);
    }

}
