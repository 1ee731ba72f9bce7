/*
 * Shows a letter that, when anything enters its trigger, advances every object tagged Letter to
 * the next step of the D, I, N, O cycle. It then removes itself and adds 10 to the score.
 */
using UnityEngine;

public class LetterController : MonoBehaviour
{
    TextMesh textMesh;

    void Awake()
    {
        textMesh = GetComponent<TextMesh>();
        textMesh.text = "D";
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.Translate(new Vector3(0, 5, 0));
    }

    void OnTriggerEnter(Collider other)
    {
        //increments letter
        string newLetter = string.Empty;

        // Text outside the cycle leaves newLetter empty, which blanks every letter.
        if (textMesh.text == "D")
        {
            newLetter = "I";
        }
        else if (textMesh.text == "I")
        {
            newLetter = "N";
        }
        else if (textMesh.text == "N")
        {
            newLetter = "O";
        }
        else if (textMesh.text == "O")
        {
            newLetter = "D";
        }
        GameObject[] letterObjs = GameObject.FindGameObjectsWithTag("Letter");
        for(int i=0; i < letterObjs.Length; i++)
        {
            letterObjs[i].GetComponent<TextMesh>().text = newLetter;
        }

        Destroy(this.gameObject);

        ScoreManager.score += 10;
    }
}
