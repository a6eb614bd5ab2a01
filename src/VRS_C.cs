/*
 * Keeps one persistent settings-and-counters object alive across scenes. Awake uses the static
 * playerTransform as the marker: the first instance stores its transform and survives, and any
 * later copy destroys its own GameObject. enemysSC reads the flags b0 to b7 to decide which
 * bonuses may spawn.
 */
using UnityEngine;

public class VRS_C : MonoBehaviour
{

    public bool MusicEnam = true;
    public bool SingleEnam = true;

    public int mmm;
    public float bM;
    public bool b0, b1, b2, b3, b4, b5, b6, b7;

    //SCENES SKIN MY
    public int skinNumer;

    public bool s0, s1, s2, s3, s4, s5;



    //CHESTS
    public int sumBonus;
    public int sumSkins;

    //ROZIGRISH
    public int summDead;
    public int sumCat;
    public int sumBat;
    public int sumOgneGo;
    public int sumTeleport;
    public int numberDeadForSeans;



    public static Transform playerTransform;

    public void Awake()
    {
        if (playerTransform != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(this);
        playerTransform = transform;

    }



    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }
}
