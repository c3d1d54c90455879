/*
 * Moves a cursor over rows of buttons with the arrow keys and makes this object act as the
 * selected button. Start gathers the five inspector arrays into Tappoints as rows and drops the
 * empty ones. Update applies a key to the row index i and column j, wraps them across rows, steps
 * past an inactive button, then copies the selected button's onClick handlers and position onto
 * this object.
 */
using UnityEngine;
using System.Collections;

public class TapPoint : MonoBehaviour
{

    public GameObject[] tappos1;

    public GameObject[] tappos2;

    public GameObject[] tappos3;

    public GameObject[] tappos4;

    public GameObject[] tappos5;

    public int i;

    public int j;

    // The way the last key moved j, which skipping an inactive button keeps.
    private int step = 1;
    // Use this for initialization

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
        for (int z = 0; z < Tappoints.Count; z++)
        {
            if ((Tappoints[z] as GameObject[]).Length == 0)
            {
                Tappoints.RemoveAt(z);
                // Decrementing z makes the loop check again the index that the removal just
                // shifted an array into.
                z--;
            }
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (SaveInfo.soundopen)
            {
                uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
            }
            j--;
            step = -1;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (SaveInfo.soundopen)
            {
                uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
            }
            j++;
            step = 1;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (SaveInfo.soundopen)
            {
                uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
            }
            i++;
            // Changing row always lands on its first button.
            j = 0;
            step = 1;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (SaveInfo.soundopen)
            {
                uisound.PlayOneShot(Gamemanager._instance.UIsounds[1]);
            }
            i--;
            j = 0;
            step = 1;
        }

        if (i < 0)
        {
            i = Tappoints.Count - 1;
        }

        if (i > Tappoints.Count - 1)
        {
            i = 0;
        }

        // Running past a row's end continues at the start of the next row. With rows of 3 and 2
        // buttons, left at i 0, j 2 gives j 3, which becomes j 0, i 1.
        if (j > (Tappoints[i] as GameObject[]).Length - 1)
        {
            j = 0;
            i++;

            if (i > Tappoints.Count - 1)
            {
                i = 0;
            }
        }

        // Going below zero moves to the last button of the previous row; from row 0 it wraps to
        // the last row.
        if (j < 0)
        {
            i--;
            if (i < 0)
            {
                i = Tappoints.Count - 1;
            }
            j = (Tappoints[i] as GameObject[]).Length - 1;
        }


        // An inactive button is skipped by stepping one further the way the last key moved. Only
        // one step is taken per frame, so a run of inactive buttons takes several frames to cross.
        // The wrap checks below are repeated because this step can overrun the row.
        if ((!(Tappoints[i] as GameObject[])[j].activeInHierarchy))
		{
            j += step;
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

        // Assigning the handler list makes a press on this object run the selected button's
        // handlers. If every row was empty, Tappoints is empty and indexing it throws.
        GetComponent<UIButton>().onClick = (Tappoints[i] as GameObject[])[j].GetComponent<UIButton>().onClick;
        transform.position = (Tappoints[i] as GameObject[])[j].transform.position;
    }

    public void Init()
    {
        j = 0;
        i = 0;
    }

}
