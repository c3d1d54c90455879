/*
 * Draws an experience bar and two numbers, current and total, as rows of digit sprites under
 * pscore. updatescore raises isop and may reload scorenumber. On the next Update, the bar is
 * rescaled, the old digits are cleared, ExchangeNumber runs once for each number and isop is
 * lowered, so each updatescore call causes one redraw.
 */
using UnityEngine;

public class RomExpnumber : MonoBehaviour
{
    /// <summary>
    /// Digit prefabs indexed by value, so numbers[7] is the sprite spawned for a 7.
    /// </summary>
    public GameObject[] numbers;
    /// <summary>
    /// Six scratch slots read left to right, with slot 5 holding the units. ExchangeNumber fills
    /// them and nulls each slot after spawning it.
    /// </summary>
    public GameObject[] score;
    public int scorenumber;
    public int Allscore;
    public int index;
    public bool isop;
    public GameObject pscore;
    private GameObject numberg;
    public GameObject Expbar1;
    // Use this for initialization
    void Start()
    {
        updatescore();
    }

    // Update is called once per frame
    void Update()
    {
        if (isop)
        {
            // The bar width is the fraction scorenumber/Allscore, so 30 of 120 gives 0.25. An
            // Allscore of 0 makes the float division give infinity or NaN rather than throw.
            Expbar1.transform.localScale = new Vector3(scorenumber * 1.0f / (Allscore * 1.0f), Expbar1.transform.localScale.y, Expbar1.transform.localScale.z);
            NGUITools.DestroyChildren(pscore.transform);
            ExchangeNumber(scorenumber, pscore.transform.position.x - 0.6f);
            // Totals above 9999 are drawn from a base 0.05 further right than smaller totals.
            if (Allscore > 9999)
            {
                ExchangeNumber(Allscore, pscore.transform.position.x - 0.1f);
            }
            else
            {
                ExchangeNumber(Allscore, pscore.transform.position.x - 0.15f);
            }
            isop = false;
        }
    }
    public void updatescore()
    {
        isop = true;

        // scorenumber is replaced only when this check on index passes. Otherwise the previous
        // value is redrawn.
        if (LoadInfos._instance.getlastromisclock(index.ToString()))
        {
            scorenumber = LoadInfos._instance.getXmlexp("41");
        }
    }
    public void ExchangeNumber(int number, float posx)
    {
        score[5] = numbers[number % 10];

        // Leading zeros are dropped by taking the branch for the highest nonzero digit. For
        // example, 4207 fails the 100000s and 10000s tests, takes the 1000s branch, and fills
        // slots 2 to 5 with 4, 2, 0 and 7. Digits above six places are lost to the modulo.
        if (((number % 1000000) / 100000 != 0))
        {
            score[0] = numbers[(number % 1000000) / 100000];
            score[1] = numbers[(number % 100000) / 10000];
            score[2] = numbers[(number % 10000) / 1000];
            score[3] = numbers[(number % 1000) / 100];
            score[4] = numbers[(number % 100) / 10];
        }
        else if (((number % 100000) / 10000 != 0))
        {
            score[1] = numbers[(number % 100000) / 10000];
            score[2] = numbers[(number % 10000) / 1000];
            score[3] = numbers[(number % 1000) / 100];
            score[4] = numbers[(number % 100) / 10];
        }
        else if (((number % 10000) / 1000 != 0))
        {
            score[2] = numbers[(number % 10000) / 1000];
            score[3] = numbers[(number % 1000) / 100];
            score[4] = numbers[(number % 100) / 10];
        }
        else if (((number % 1000) / 100 != 0))
        {
            score[3] = numbers[(number % 1000) / 100];
            score[4] = numbers[(number % 100) / 10];
        }
        else if (((number % 100) / 10 != 0))
        {
            score[4] = numbers[(number % 100) / 10];
        }
        // Only filled slots are spawned, 0.09 apart from posx, so shorter numbers sit toward the
        // right. Clearing each slot stops the next call from reusing stale digits.
        for (int i = 0; i < score.Length; i++)
        {
            if (score[i] != null)
            {
                numberg = Instantiate(score[i], new Vector3(posx + i * 0.09f, transform.position.y - 0.06f, -0.5f), new Quaternion(0, 0, 0, 0));
                numberg.transform.parent = pscore.transform;
                score[i] = null;
            }
        }

    }
}
