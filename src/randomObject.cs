/*
 * Dresses a building: picks a random house sprite, swaps it for the matching west sprite while the
 * hero's west flag is set, and lights lamps, a window light, pipes and a cat child according to
 * the house picked. The moveObl on the same object calls randomSPR each time it wraps. Update then
 * runs three countdown timers, and the first or second half of each timer's cycle makes lamps
 * flicker or blink and decides when a pipe appears. houseName, taken from the chosen sprite's
 * name, selects the decoration branch, and numberSP indexes both sprite lists, so the two lists
 * must line up.
 */
using System.Collections.Generic;
using UnityEngine;

public class randomObject : MonoBehaviour
{
    public GameObject SVET02;
    public float RR;
    public float RR2;
    public string houseName;
    public bool randomPipleEnam;
    /// <summary>
    /// Optional child named cat, hidden on every re-randomize and in west mode.
    /// </summary>
    private Transform CAT;
    /// <summary>
    /// City sprites; listSPRWEST must hold the matching west sprite at the same index.
    /// </summary>
    public List<Sprite> listSPR = new List<Sprite>();
    public List<Sprite> listSPRWEST = new List<Sprite>();
    /// <summary>
    /// Lamp renderers reached by the fixed indexes 1, 5, 6, 7 and 8, and 9 only when present, so a
    /// non-empty list needs at least nine entries.
    /// </summary>
    public List<GameObject> listLAMPS = new List<GameObject>();

    /// <summary>
    /// Pipe renderers; the random picks in svetEnabled reach index 8, which needs nine entries.
    /// </summary>
    public List<GameObject> listPiples = new List<GameObject>();
    /// <summary>
    /// Stays -1 until randomSPR first runs; until then reSprite leaves the sprite alone.
    /// </summary>
    public int numberSP = -1;
    public GameObject enmsOB;
    public bool west;
    /// <summary>
    /// Countdown timers: NOrr has a fixed half-second period and PLrr a random one; each 02 value
    /// holds half its period.
    /// </summary>
    private float NOrr, NOrr02, PLrr, PLrr02;
    // Use this for initialization
    void Start()
    {
        if (transform.FindChild("cat"))
        {
            CAT = transform.FindChild("cat");
        }
    }

    // Update is called once per frame
    void Update()
    {
        HaosRandom();
        noHaosRandom();
        pipleRandomEnam();
        // Reads the west flag through the moveObl on the same object, so that component must be
        // present.
        if (GetComponent<moveObl>().HEROsc.wester)
        {
            reSprite(true);
            if (CAT != null)
            {
                CAT.GetComponent<SpriteRenderer>().enabled = false;
                CAT.GetComponent<Animator>().SetBool("go", false);
                CAT.GetComponent<BoxCollider2D>().enabled = false;
            }
            
        }
        else
        {
            // Lamps are recomputed only outside west mode; in west mode reSprite turns them off.
            svetEnabled();
            reSprite(false);
        }
    }

    //////////
    public void randomSPR()
    {
        // Integer Random.Range excludes the maximum, so the index stays inside the list; an empty
        // list would fail here.
        int spriteIndex = Random.Range(0, listSPR.Count);
        GetComponent<SpriteRenderer>().sprite = listSPR[spriteIndex];
        numberSP = spriteIndex;
        houseName = listSPR[spriteIndex].name;
        // Cleared so the new house can show one pipe again.
        randomPipleEnam = false;
        if (!GetComponent<moveObl>().HEROsc.wester)
        {
            // Called only to hide every pipe; the returned number is discarded.
            randomPiples(-2, listPiples.Count);
        }
       
        if (CAT != null)
        {
            CAT.GetComponent<SpriteRenderer>().enabled = false;
            CAT.GetComponent<Animator>().SetBool("go", false);
            CAT.GetComponent<BoxCollider2D>().enabled = false;
        }

    }
    ///////////////
    public int randomPiples( int min, int max)
    {
        // Hides all pipes, then returns an integer from min up to but not including max, so (7, 9)
        // yields 7 or 8.
        for (int i = 0; i< listPiples.Count; i++)
        {
            listPiples[i].GetComponent<SpriteRenderer>().enabled = false;
        }
        return Random.Range(min, max);
    }

    public void svetEnabled()
    {
        // dom_07 gets its own branch: lamp 7 stays lit, the window light flickers, and a pipe at
        // index 7 or 8 appears at once regardless of x.
        if (houseName == "dom_07")
        {

            listLAMPS[1].GetComponent<SpriteRenderer>().enabled = false;
            listLAMPS[5].GetComponent<SpriteRenderer>().enabled = false;
            listLAMPS[6].GetComponent<SpriteRenderer>().enabled = false;
            listLAMPS[7].GetComponent<SpriteRenderer>().enabled = true;
            listLAMPS[8].GetComponent<SpriteRenderer>().enabled = false;
            if (listLAMPS.Count > 9)
            {
                listLAMPS[9].GetComponent<SpriteRenderer>().enabled = false;
            }
            ///////
            if (RR > RR2)
            {
                // RR counts down from a random period and RR2 is half that period, so the light is
                // on for the first half of each cycle; a 0.6 s period gives 0.3 s on, then 0.3 s
                // off.
                SVET02.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                SVET02.GetComponent<SpriteRenderer>().enabled = false;
            }
           /////////////
            if (randomPipleEnam == false && listPiples.Count>0)
            {
                // Shown once per house: randomPipleEnam blocks further picks until randomSPR
                // resets it.
                listPiples[randomPiples(7, 9)].GetComponent<SpriteRenderer>().enabled = true;
                randomPipleEnam = true;
            }
            if (CAT != null)
            {
                CAT.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        else
        {
            if (SVET02 != null)
            {
                SVET02.GetComponent<SpriteRenderer>().enabled = false;
            }
           

            // Every lamp is switched off first, and the chosen house turns its own back on within
            // the same frame.
            if (listLAMPS.Count > 0)
            {
                listLAMPS[1].GetComponent<SpriteRenderer>().enabled = false;
                listLAMPS[5].GetComponent<SpriteRenderer>().enabled = false;
                listLAMPS[6].GetComponent<SpriteRenderer>().enabled = false;
                listLAMPS[7].GetComponent<SpriteRenderer>().enabled = false;
                listLAMPS[8].GetComponent<SpriteRenderer>().enabled = false;
                if (listLAMPS.Count > 9)
                {
                    listLAMPS[9].GetComponent<SpriteRenderer>().enabled = false;
                }
                if (houseName == "dom_01")
                {

                    listLAMPS[1].GetComponent<SpriteRenderer>().enabled = true;
                    listLAMPS[5].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[6].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[7].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[8].GetComponent<SpriteRenderer>().enabled = false;
                    if (CAT != null)
                    {

                        // The cat appears only while the house is right of x 0 and west is false;
                        // once shown, it stays until randomSPR or west mode hides it.
                        if (transform.position.x > 0f && !west)
                        {
                            CAT.GetComponent<SpriteRenderer>().enabled = true;
                            CAT.GetComponent<BoxCollider2D>().enabled = true;
                        }
                    }
                }
                if (houseName == "dom_05")
                {

                    listLAMPS[1].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[6].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[7].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[8].GetComponent<SpriteRenderer>().enabled = false;
                    // Lamp 5 flickers on the same RR cycle as the dom_07 window light.
                    if (RR > RR2)
                    {
                        listLAMPS[5].GetComponent<SpriteRenderer>().enabled = true;
                    }
                    else
                    {
                        listLAMPS[5].GetComponent<SpriteRenderer>().enabled = false;
                    }
                }
                if (houseName == "dom_06")
                {
                    listLAMPS[1].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[5].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[6].GetComponent<SpriteRenderer>().enabled = true;
                    listLAMPS[7].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[8].GetComponent<SpriteRenderer>().enabled = false;
                    if (listLAMPS.Count > 9)
                    {
                        // Lamp 9 blinks on the fixed 0.5 s cycle: on for 0.25 s, then off for 0.25
                        // s.
                        if (NOrr > NOrr02)
                        {
                            listLAMPS[9].GetComponent<SpriteRenderer>().enabled = true;
                        }
                        else
                        {
                            listLAMPS[9].GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }
                }

                if (houseName == "dom_07")
                {

                    listLAMPS[1].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[5].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[6].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[7].GetComponent<SpriteRenderer>().enabled = true;
                    listLAMPS[8].GetComponent<SpriteRenderer>().enabled = false;
                }

                if (houseName == "dom_08")
                {

                    listLAMPS[1].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[5].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[6].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[7].GetComponent<SpriteRenderer>().enabled = false;
                    listLAMPS[8].GetComponent<SpriteRenderer>().enabled = true;
                }

                // Pipes for these houses wait until the building has moved left of x -5, then
                // appear in the second half of a PLrr cycle; each house draws from its own index
                // range, so dom_04 picks 0, 1 or 2.
                if (transform.position.x < -5f)
                {

                    if (houseName == "dom_02" && randomPipleEnam == false && listPiples.Count > 0 && PLrr < PLrr02)
                    {
                        listPiples[randomPiples(3, 5)].GetComponent<SpriteRenderer>().enabled = true;
                        randomPipleEnam = true;
                    }
                    if (houseName == "dom_03" && randomPipleEnam == false && listPiples.Count > 0 && PLrr < PLrr02)
                    {
                        listPiples[randomPiples(5, 7)].GetComponent<SpriteRenderer>().enabled = true;
                        randomPipleEnam = true;
                    }
                    if (houseName == "dom_04" && randomPipleEnam == false && listPiples.Count > 0 && PLrr < PLrr02)
                    {
                        listPiples[randomPiples(0, 3)].GetComponent<SpriteRenderer>().enabled = true;
                        randomPipleEnam = true;
                    }
                    if (houseName == "dom_07" && randomPipleEnam == false && listPiples.Count > 0 && PLrr < PLrr02)
                    {
                        listPiples[randomPiples(7, 9)].GetComponent<SpriteRenderer>().enabled = true;
                        randomPipleEnam = true;
                    }
                }
            }
        }
    }

  
    #region HaosOperations
    void HaosRandom()
    {
        // RR reloads with a random period under 0.9 s whenever it runs out, then drops by the
        // elapsed seconds.
        float period = Random.Range(0f, 0.9f);
        if (RR <= 0)
        {
            RR = period;
            RR2 = period / 2;

        }
        if (RR > 0)
        {
            RR -= Time.deltaTime * 1;
        }
    }
    void noHaosRandom()
    {
        float period = 0.5f;
        if (NOrr <= 0)
        {
            NOrr = period;
            NOrr02 = period / 2;

        }
        if (NOrr > 0)
        {
            NOrr -= Time.deltaTime * 1;
        }
    }
    void pipleRandomEnam()
    {
        // Integer arguments give a whole number from 0 to 19; a draw of 0 leaves PLrr at 0, so it
        // reloads on the next frame.
        float period = Random.Range(0, 20);
        if (PLrr <= 0)
        {
            PLrr = period;
            PLrr02 = period / 2;

        }
        if (PLrr > 0)
        {
            PLrr -= Time.deltaTime * 1;
        }
    }
    #endregion
    /////////////

    void reSprite(bool west)
    {
        // Uses numberSP to index the west or city list, and assigns only when the sprite differs.
        if (numberSP > -1 && west)
        {
            if (GetComponent<SpriteRenderer>().sprite != listSPRWEST[numberSP])
                GetComponent<SpriteRenderer>().sprite = listSPRWEST[numberSP];
        }
        if (numberSP > -1 && !west)
        {
            if (GetComponent<SpriteRenderer>().sprite != listSPR[numberSP])
                GetComponent<SpriteRenderer>().sprite = listSPR[numberSP];
        }

        // In west mode all indexed lamps and the window light are hidden, so SVET02 must be set
        // whenever lamps exist.
        if (listLAMPS.Count > 0 && west)
        {
            listLAMPS[1].GetComponent<SpriteRenderer>().enabled = false;
            listLAMPS[5].GetComponent<SpriteRenderer>().enabled = false;
            listLAMPS[6].GetComponent<SpriteRenderer>().enabled = false;
            listLAMPS[7].GetComponent<SpriteRenderer>().enabled = false;
            listLAMPS[8].GetComponent<SpriteRenderer>().enabled = false;
            SVET02.GetComponent<SpriteRenderer>().enabled = false;
        }

        // Every visible pipe is hidden while randomPipleEnam stays set, so no pipe reappears until
        // randomSPR runs again.
        if (listPiples.Count > 0 && west)
        {
            for (int i = 0; i< listPiples.Count; i++)
            {
                if(listPiples[i].GetComponent<SpriteRenderer>().enabled)
                {
                    listPiples[i].GetComponent<SpriteRenderer>().enabled = false; 
                }
            }
            
        }
    }
}
