/*
 * Moves a selection cursor over up to five rows of NGUI buttons using the arrow keys. Each frame,
 * Update changes the row i and column j, wraps both, and steps past inactive buttons. It then
 * copies the chosen button's onClick onto this object's UIButton and moves this object onto that
 * button. Init returns the cursor to the first button.
 */
using System.Collections;
using UnityEngine;

public class SelectRomtappoint : MonoBehaviour
{

    public GameObject[] tappos1;
    public GameObject[] tappos2;
    public GameObject[] tappos3;
    public GameObject[] tappos4;
    public GameObject[] tappos5;

    public int i;
    public int j;
    /// <summary>
    /// The row list after Start. Rows with no buttons are removed so i never points at an empty
    /// array.
    /// </summary>
    public ArrayList Tappoints;
    public AudioSource uisound;
    void Start()
    {
        Tappoints = new ArrayList();
        Tappoints.Add(tappos1);
        Tappoints.Add(tappos2);
        Tappoints.Add(tappos3);
        Tappoints.Add(tappos4);
        Tappoints.Add(tappos5);
        // The loop counter hides the field i. The i-- after RemoveAt keeps the row that shifted
        // down into this index from being skipped.
        for (int i = 0; i < Tappoints.Count; i++)
        {
            if ((Tappoints[i] as GameObject[]).Length == 0)
            {
                Tappoints.RemoveAt(i);
                i--;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // In the upper area, Left and Right step through the current row. Below -250, they change
        // the row instead, with Right going back one row.
        if (transform.localPosition.y > 200)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
                }
                j++;
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
                }
                j--;
            }
        }
        if (transform.localPosition.y < -250)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
                }
                i--;
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
                }
                i++;
            }
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (SaveInfo.soundopen)
            {
                uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
            }
            i++;
            j = 0;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (SaveInfo.soundopen)
            {
                uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
            }
            i--;
            j = 0;
        }
        // Wrapping: stepping past the last button of a row moves to the first button of the next
        // row, and stepping left of the first moves to the last button of the previous row. For
        // example, with rows of 3 and 2, pressing Right at i 0, j 2 gives j 3, so j becomes 0 and
        // i becomes 1.
        if (i < 0)
        {
            i = Tappoints.Count - 1;
        }
        if (i > Tappoints.Count - 1)
        {
            i = 0;
        }
        if (j > (Tappoints[i] as GameObject[]).Length - 1)
        {
            j = 0;
            i++;
            if (i > Tappoints.Count - 1)
            {
                i = 0;
            }
        }
        if (j < 0)
        {
            i--;
            if (i < 0)
            {
                i = Tappoints.Count - 1;
            }
            j = (Tappoints[i] as GameObject[]).Length - 1;
        }

        // An inactive target pushes j forward by one, and the same wrapping is repeated. If that
        // button is inactive too, the next frame advances again.
        if (!(Tappoints[i] as GameObject[])[j].activeInHierarchy)
        {
            j++;
        }
        if (i < 0)
        {
            i = Tappoints.Count - 1;
        }
        if (i > Tappoints.Count - 1)
        {
            i = 0;
        }
        if (j > (Tappoints[i] as GameObject[]).Length - 1)
        {
            j = 0;
            i++;
            if (i > Tappoints.Count - 1)
            {
                i = 0;
            }
        }
        if (j < 0)
        {
            i--;
            if (i < 0)
            {
                i = Tappoints.Count - 1;
            }
            j = (Tappoints[i] as GameObject[]).Length - 1;
        }
        // Clicking this object then fires the handlers of the selected button.
        GetComponent<UIButton>().onClick = (Tappoints[i] as GameObject[])[j].GetComponent<UIButton>().onClick;
        transform.position = (Tappoints[i] as GameObject[])[j].transform.position;
    }
    public void Init()
    {
        j = 0;
        i = 0;
    }

}
