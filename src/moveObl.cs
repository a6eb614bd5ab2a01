/*
 * Scrolls a scenery or pickup object sideways while the hero is moving, and wraps it between the
 * right border and a point sumScreen times the left border's x, or disables or destroys it when
 * wrapping is off. Update takes one of two paths. With AllSpeed, a speed factor built from the
 * hero's speed fields sets how many fixed steps of moveOblako run, and the object's tag adds bat,
 * sack, car or coin motion. Otherwise moveFON moves it by speedMove per second. Each frame also
 * adds distance to the hero's metres and swaps between city and west sprites.
 */
using UnityEngine;

public class moveObl : MonoBehaviour
{
    public GameObject HERO;
    public heroSC HEROsc;
    public int numberOBJ;
    public GameObject RigtB;
    public GameObject LeftB;
    public bool NullPos;
    public bool AllSpeed;

    public float startTime;
    public Texture2D TTT;
    private randomObject RNDO;
    /// <summary>
    /// Set the first time DestroyIM runs, so one object adds at most one coin to the hero's count
    /// even if it is called again before Destroy takes effect at the end of the frame.
    /// </summary>
    private bool deadFilter;
    public bool Upp;
    public GameObject MESHOK;
    public GameObject CoinsCr;

    /// <summary>
    /// Target x for a coin spawned by CreateCoins; zero means moveOblako never calls
    /// moveCoinsMeshok for this coin.
    /// </summary>
    public float Nco;
    /// <summary>
    /// Becomes true once a spawned coin reaches its peak; after that the coin only falls toward
    /// yrez.
    /// </summary>
    public bool UPOK;
    /// <summary>
    /// Floor height a spawned coin falls to, set 0.1 below its spawn point.
    /// </summary>
    public float yrez;
    private VRS_C VRS;

    public Sprite sityS;
    public Sprite westS;
    public bool west;

    public float carRR;
    public float carRR2;
    /// <summary>
    /// Speed factor recomputed in Update and read by every movement helper; it stays 1 until the
    /// hero first moves.
    /// </summary>
    private float speedMoveK = 1f;
    public float speedMove = 1f;
    /// <summary>
    /// Multiplier on the left border's x that places the left wrap point off screen; with the
    /// border at -10 and the default 3, objects wrap at x -30.
    /// </summary>
    public int sumScreen = 3;
    /// <summary>
    /// When false, reaching a wrap point disables this component instead of wrapping.
    /// </summary>
    public bool CicleS = true;

    public float yUper = 0.5f;
    public float yDowner = 0.5f;
    /// <summary>
    /// Cleared once a spawned coin has settled, which stops moveOblako from calling moveCoinsMeshok
    /// again.
    /// </summary>
    private bool goCoins = true;
    /// <summary>
    /// Upper bound of the random peak height that spawned coins rise to.
    /// </summary>
    public float UpCoinsBah = 0.01f;

    public float carY = 0.2f;
    public float carY2 = -0.2f;
   
    // Use this for initialization
    void Start()
    {
        HERO = GameObject.Find("hero");
        HEROsc = HERO.GetComponent<heroSC>();
        this.RNDO = GetComponent<randomObject>();

        RigtB = GameObject.Find("RightBorder");
        LeftB = GameObject.Find("LeftBorder");

        VRS = GameObject.Find("VRS").GetComponent<VRS_C>();

        // For bats the two offsets become absolute limits around the spawn height; a spawn y of 1
        // with the defaults gives yUper 1.5 and yDowner 0.5.
        if (this.tag == "BATFLY")
        {
            yUper += transform.position.y;
            yDowner = transform.position.y - yDowner;
        }
      
        // carY becomes an absolute height offset from the spawn y, and carY2 keeps the spawn y
        // itself.
        carY = transform.position.y + carY;
        carY2 = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves and no distance is counted until the hero script reports that it is
        // moving.
        if (HEROsc.moveGo)
        {
            if (AllSpeed)
            {
                // selfPAUSE scales both speed formulas, so a pause factor of zero freezes movement
                // and distance.
                speedMoveK = HEROsc.selfSpeed * HEROsc.koefSpeed * HEROsc.selfSpeedTimering / 2f * HEROsc.selfPAUSE;
                // The speed factor also serves as a step count: selfTimer runs moveOblako once for
                // each whole unit started, so 2.5 gives three steps and 0 or less gives none.
                selfTimer(speedMoveK);
            }
            else
            {
                this.speedMoveK = this.speedMove * HEROsc.selfPAUSE;
                moveFON();
            }

            // Distance grows by half the speed factor per second, whichever path ran.
            HEROsc.metres += speedMoveK / 2 * Time.deltaTime;
        }
       
        // Runs even while the hero is stopped, so sprites always follow the west flag.
        reSpriteWest();

    }
    /////////////
    void LateUpdate()
    {
    }
    void OnGUI()
    {
    }
    /////////////////////////////
    void moveOblako()
    {
        // Each call moves by a fixed selfSpeed/10 with no frame-time scaling; speed over time
        // comes from how many calls selfTimer makes per frame.
        if (numberOBJ == 0)
        {
            transform.position = new Vector3(transform.position.x+ HEROsc.selfSpeed/10, transform.position.y, transform.position.z);
            if (transform.position.x > RigtB.transform.position.x)
            {
                // Objects moving right reappear at the far left wrap point and get a fresh random
                // sprite when a randomObject is attached.
                if (CicleS)
                {
                    NullPos = true;
                    transform.position = new Vector3(LeftB.transform.position.x*sumScreen, transform.position.y, transform.position.z);
                 
                    if (RNDO)
                    {
                        RNDO.randomSPR();
                    }   
                }
                else
                {
                    this.enabled = false;
                }
            }
            else
            {
                NullPos = false;
            }
        }

        if (numberOBJ == 1)
        {
            // Multiplier for the leftward shift; only speedUPer objects replace it with their own
            // speedMove.
            float mnoj = 1;
            if (tag == "BATFLY")
            {

                BatFlyMover();

            }
            if (tag == "MESHOK")
            {
                meshokDown();
            }

            // Cars get their extra forward drive only outside west mode.
            if (tag == "CARMOVE" && !HEROsc.wester)
            {
              

                carMove();
               
            }
            // Only coins with a spawn target keep springing out, and not while the hero's magnet
            // flag is set.
            if (tag == "coins" && Nco != 0 && goCoins && !HERO.GetComponent < heroSC>().magnitSC)
            {
                moveCoinsMeshok();
            }
            if (tag == "speedUPer")
            {
                mnoj = speedMove;
            }
            transform.position = new Vector3(transform.position.x - HEROsc.selfSpeed / 10* mnoj, transform.position.y, transform.position.z);
            // Objects moving left wrap at sumScreen times the left border and reappear at the
            // right border.
            if (transform.position.x < LeftB.transform.position.x*sumScreen)
            {
                if (CicleS)
                {
                    NullPos = true;
                    transform.position = new Vector3(RigtB.transform.position.x, transform.position.y, transform.position.z);
                    if (RNDO)
                    {
                        RNDO.randomSPR();
                    }
                    
                    
                }
                else
                {
                    // Without cycling, coins and sacks are destroyed; other objects stay in the
                    // scene with movement turned off.
                    if (tag == "coins" || tag == "MESHOK")
                    {
                        Destroy(this.gameObject);
                    } 
                    this.enabled = false;
                    
                }
            }
            else
            {
                NullPos = false;
            }
        }
    }

    /// <summary>
    /// Time-based alternative to moveOblako: moves speedMoveK units per second with the same wrap
    /// points, but ignores CicleS, tags and sprite randomizing, so these objects always wrap.
    /// </summary>
    void moveFON()
    {
        if (numberOBJ == 0)
        {
            transform.position = new Vector3(transform.position.x + speedMoveK * Time.deltaTime, transform.position.y, transform.position.z);
            if (transform.position.x > RigtB.transform.position.x)
            {
                transform.position = new Vector3(LeftB.transform.position.x*sumScreen, transform.position.y, transform.position.z);
                NullPos = true;
            }
            else
            {
                NullPos = false;
            }
        }

        if (numberOBJ == 1)
        {
            transform.position = new Vector3(transform.position.x - speedMoveK * Time.deltaTime, transform.position.y, transform.position.z);
            if (transform.position.x < LeftB.transform.position.x*sumScreen)
            {
                transform.position = new Vector3(RigtB.transform.position.x, transform.position.y, transform.position.z);
                NullPos = true;
            }
            else
            {
                NullPos = false;
            }
        }
    }

    void selfTimer(float t)
    {
        for (int i = 0; i< t; i++)
        {
            moveOblako();
        }
    }

    void AllAnim()
    {
        if (HEROsc.gameOver)
        {
            if (GetComponent<Animator>() && this.tag != "COP")
            {
                GetComponent<Animator>().Stop();
            }
           
        }
        else
        {
            if (GetComponent<Animator>() && this.tag != "COP")
            {
            }

        }
    }

    /// <summary>
    /// Ends the run: freezes this object's and the hero's animation, turns off the hero's collider
    /// and physics response, sets the game-over flag, and asks the camera's menu script to restart
    /// if the camera exists. Both objects need an Animator.
    /// </summary>
    void GaneOverHERO()
    {
        GetComponent<Animator>().Stop();
        HERO.GetComponent<Animator>().Stop();
        HERO.GetComponent<BoxCollider2D>().enabled = false;
        HERO.GetComponent<Rigidbody2D>().isKinematic = true;
        HEROsc.gameOver = true;
        if (GameObject.Find("Main Camera"))
        {
            GameObject.Find("Main Camera").GetComponent<menuGUI>().restart = true;
        }
    }

    /// <summary>
    /// The coin count rises at most once per object; the collector passed in gets its sborFilter
    /// cleared before this object is removed.
    /// </summary>
    public void DestroyIM(GameObject hh)
    {
        if (!deadFilter)
        {
            deadFilter = true;
            HEROsc.coinsSumm++;
        }
        hh.GetComponent<Colayding>().sborFilter = false;
        Destroy(this.gameObject);
    }

    public void DestroyOBJ()
    {
        Destroy(this.gameObject);
    }
    void restartBat()
    {
    }

    /// <summary>
    /// Runs inside each moveOblako step, so on top of the shared leftward shift the bat drifts left
    /// at three times the speed factor per second while it bobs between yDowner and yUper.
    /// </summary>
    void BatFlyMover()
    {
        if (transform.position.y < yUper && !Upp)
        {
            // The bat rises 2 units per second until it reaches yUper, then Upp flips and it sinks
            // to yDowner.
            transform.position = new Vector3(transform.position.x - speedMoveK * 3 * Time.deltaTime, transform.position.y + 2* Time.deltaTime, transform.position.z);
        }
        // These are separate checks rather than else-ifs, so the direction flips in the same frame
        // the limit is reached.
        if (transform.position.y >= yUper && !Upp)
        {
            Upp = true;
        }
        if (transform.position.y > yDowner && Upp)
        {
            transform.position = new Vector3(transform.position.x - speedMoveK * 3 * Time.deltaTime, transform.position.y - 2* Time.deltaTime, transform.position.z);
        }
        if (transform.position.y <= yDowner && Upp)
        {
            Upp = false;
        }
        
    }

   
    /// <summary>
    /// Extra leftward drive at five times the speed factor per second, added to the shared shift in
    /// moveOblako.
    /// </summary>
    void carMove()
    {
       
        transform.position = new Vector3(transform.position.x - speedMoveK * 5 * Time.deltaTime, transform.position.y, transform.position.z);

    }
    /// <summary>
    /// Countdown timer: when carRR runs out it reloads with a random period below 0.1 seconds, with
    /// carRR2 set to half of it, then it drops by the elapsed seconds.
    /// </summary>
    void yMoveCar()
    {
        float period = Random.Range(0f,0.1f);
        if (carRR <= 0)
        {
            carRR = period;
            carRR2 = period / 2;

        }
        if (carRR > 0)
        {
            carRR -= Time.deltaTime * 1;
        }
    }


    /// <summary>
    /// Spawns the sack prefab below and ahead of this object, with this object's rotation.
    /// </summary>
    public void CreaterMeshok()
    {
        Vector3 pos = new Vector3(transform.position.x + 1.69f, transform.position.y - 1.7f, transform.position.z);
        Instantiate(MESHOK, pos, transform.rotation);
    }
    void meshokDown()
    {

        // The sack falls diagonally, 8 right and 5 down per second, until it passes y -1.12; it
        // can overshoot by one frame's drop, and the leftward shift from moveOblako continues.
        if (transform.position.y > -1.12f)
        {
            transform.position = new Vector3(transform.position.x + 8* Time.deltaTime, transform.position.y - 5 * Time.deltaTime, transform.position.z);
        }    

        
        
       
    }

    void CreateCoins()
    {
        // Plays this object's sound only when the VRS flag is on.
        if (VRS.SingleEnam)
        {
            GetComponent<AudioSource>().Play();
        }
        Vector3 pos = new Vector3(transform.position.x + 1, transform.position.y - 1.01f, transform.position.z);
        // Spawn height is clamped: a point below -2.5 is raised to -2.3.
        if (pos.y < -2.5f)
        {
            pos = new Vector3(transform.position.x + 1, -2.3f, transform.position.z);
        }
        // All four coins spawn at the same point and fan out to targets 0.4 apart; from pos.x 3
        // they head for 3.0, 3.4, 3.8 and 4.2, each settling 0.1 below the spawn height.
        for (int i = 0; i < 4; i++)
        {
            GameObject obl = (GameObject)Instantiate(CoinsCr, pos, transform.rotation);
            obl.GetComponent<moveObl>().Nco = pos.x + 0.4f * i;
            obl.GetComponent<moveObl>().yrez = pos.y-0.1f;
        }
        
    }
    void StopAnimaton()
    {
        GetComponent<Animator>().Stop();
    }

    /// <summary>
    /// Drives a spawned coin through two vertical phases, rising to a peak and then falling to
    /// yrez, while it separately slides right until it reaches Nco.
    /// </summary>
    void moveCoinsMeshok()
    {
        
        // The peak is drawn fresh each frame between -0.03 and UpCoinsBah, so the rise ends on the
        // first frame the coin is at or above that frame's draw.
        float rip = Random.Range(-0.03f, UpCoinsBah);


        #region Move On
        if (transform.position.y < rip && !UPOK)
        {
            // Far below the peak the coin rises fast; within 0.03 of it, it crawls; in the last
            // 0.02 it holds still until a lower draw ends the rise.
            if (transform.position.y < rip - 0.03f)
            {
                transform.position = new Vector3(transform.position.x , transform.position.y + speedMoveK * 15 * Time.deltaTime, transform.position.z);
            }
            if (transform.position.y <= rip - 0.02f)
            {
                if (transform.position.y > rip - 0.03f)
                {
                    
                    transform.position = new Vector3(transform.position.x , transform.position.y + speedMoveK * 0.5f * Time.deltaTime, transform.position.z);
                }
            }
            if (transform.position.y >= rip - 0.02f)
            {
                
                transform.position = new Vector3(transform.position.x , transform.position.y + speedMoveK * 0 * Time.deltaTime, transform.position.z);
            }
        }
        else
        {
            UPOK = true;
        }
        #endregion



        #region Move Down
        if (transform.position.y > yrez && UPOK)
        {
            
            // The fall starts slowly near the peak and becomes five times faster once the coin is
            // 0.02 below it.
            if (transform.position.y > rip - 0.02f && UPOK)
            {
              
                transform.position = new Vector3(transform.position.x , transform.position.y - speedMoveK * 2 * Time.deltaTime, transform.position.z);
            }
            if (transform.position.y <= rip - 0.02f && UPOK)
            {
             
                transform.position = new Vector3(transform.position.x , transform.position.y - speedMoveK * 10 * Time.deltaTime, transform.position.z);
            }
          


        }
        #endregion
        if (transform.position.y <= yrez)
        {
            Debug.Log("AAA");
            
        }
        if (UPOK)
        {
            Debug.Log("AAA2");
        }
        if (transform.position.x >= Nco)
        {
            Debug.Log("AAA3 = " + Nco);
        }
        // Both the fall and the slide must finish before the coin stops its own motion.
        if (transform.position.y <= yrez && UPOK)
        {
            if (transform.position.x>= Nco)
            {
                goCoins = false;
            }
            
        }
        if (transform.position.x < Nco)
        {
            // The slide uses the fixed speedMove field rather than the speed factor, so hero speed
            // and the pause factor do not affect it.
            transform.position = new Vector3(transform.position.x + speedMove * 10 * Time.deltaTime, transform.position.y, transform.position.z);
        }
      
       
        
    }

    /// <summary>
    /// Acts only when both sprites are set and the current sprite differs, so steady frames change
    /// nothing.
    /// </summary>
    void reSpriteWest()
    {
        if (sityS != null && westS != null)
        {
            if (HEROsc.wester)
            {
                if (GetComponent<SpriteRenderer>().sprite != westS)
                {
                    GetComponent<SpriteRenderer>().sprite = westS;
                    // The Animator is switched off in west mode so animation cannot override the
                    // static west sprite.
                    if (GetComponent<Animator>())
                    {
                        GetComponent<Animator>().enabled = false;
                    } 
                }
            }
            else
            {
                if (GetComponent<SpriteRenderer>().sprite != sityS)
                {
                    GetComponent<SpriteRenderer>().sprite = sityS;
                    // The Animator is switched back on for the city sprite only while the hero is
                    // moving.
                    if (GetComponent<Animator>() && HEROsc.moveGo)
                    {
                        GetComponent<Animator>().enabled = true;
                    }
                }
            }
        }
    }
}
