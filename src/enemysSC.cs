/*
 * Spawns moving objects while the hero runs, as long as GO's heroSC.moveGo is true. Each frame it
 * advances the car, obstacle, bonus and zombie timers and counts down to the next coin pattern.
 * Spawning reuses scene objects from ENEMYOBJ, carLIST and zombieLIST. Each one is activated by
 * enabling its moveObl and moving it to the x of moveObl.RigtB; only coins are instantiated. Which
 * bonus slots can appear depends on the b0 to b7 flags of the VRS_C component found on "VRS".
 */
using UnityEngine;
using System.Collections.Generic;

public class enemysSC : MonoBehaviour
{
    public GameObject GO;
    public int numberOBJ;
    public float tekTime;

    //monets gen
    public GameObject COINS;
    public int coinsTopolog;

    public GameObject LEFTBORDER;

    /// <summary>
    /// Index use: 0 to 2 are regular picks, then 3 is gated by b1, 4 by b2, 5 by b5, 6 by b0, 7 by
    /// b6 and 8 by b7. The list therefore needs at least nine entries.
    /// </summary>
    public List<GameObject> ENEMYOBJ = new List<GameObject>();
    /// <summary>
    /// randomCar only picks index 0 or 1, so this list needs at least two entries.
    /// </summary>
    public List<GameObject> carLIST = new List<GameObject>();
    public List<GameObject> zombieLIST = new List<GameObject>();
    //gen 1 text object
    public float timerRestartEnemy = 200.0f;
    public float timeEnemy;
    //monet time
    public float timeCoins = 1.0f;
    public float timeCoinsType = 0.1f;
    public float timIntervalENEMYmin = 3.0f;
    public float timIntervalENEMYmax = 8.0f;

    //Random enemy
    public float randomTimeEnemy = 10.0f;
    public float randomTimeBat = 30.0f;
    public float timIntervalBattmin = 25f;
    public float timIntervalBatmax = 39f;

    //Random MAGNIT
    public float randomTimeMagnit = 40f;
    public float timIntervalMagnitmin = 40f;
    public float timIntervalMagnitmax = 45f;
    //random Teleport
    public float randomTimeTeleport = 35.0f;
    public float timIntervalTeleportmin = 36f;
    public float timIntervalTeleportmax = 42f;
    //bronik Bonus
    public float randomTimeBronik = 39f;
    public float timIntervalBRONIKmin = 41f;
    public float timIntervalBRONIKtmax = 45f;
    //ognetuh
    public float randomTimeOGNETUH = 42f;
    public float timIntervalOGNETUHmin = 45f;
    public float timIntervalOGNETUHmax = 48f;
    //TIMER
    public float randomTimeTimer = 90.0f;
    public float timIntervalTimermin = 90f;
    public float timIntervalTimermax = 100f;

    //Random Enemy BUS CAR
    public float randomTimeCar = 15.0f;
    public float timIntervalCarmin = 15f;
    public float timIntervalCarmax = 50f;
    public float TimeCar;

    //Random Enemy Zombie
    public float randomTimeZombie = 15.0f;
    public float timIntervalZombiemin = 15f;
    public float timIntervalZombiemax = 50f;

    public float TimeZombie;
    private VRS_C VRS;


    // Use this for initialization
    void Start()
    {
        // VRS must exist before any bonus or zombie timer fires, because randomBONUS and
        // randomZombieTime read it.
        VRS = GameObject.Find("VRS").GetComponent<VRS_C>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if (GO.GetComponent<heroSC>().moveGo) // if GO MOVED
        {
            randomCarTime(); //car generator
            randomEnemy(); //obl generator
            randomBONUS(); //bonus gemerator
            randomZombieTime();//zobie time

            if (tekTime < timerRestartEnemy)
            {
                // Grows at 0.1 × koefSpeed per second. With koefSpeed 1, reaching 200 takes 2000
                // seconds.
                tekTime += 0.1f * GO.GetComponent<heroSC>().koefSpeed * Time.deltaTime;
            }

            //MONETS
            if (timeCoins > 0f)
            {
                // With koefSpeed 1, an interval of 0.3 lasts 3 seconds. A larger koefSpeed makes
                // coins come sooner.
                timeCoins -= 0.1f * GO.GetComponent<heroSC>().koefSpeed * Time.deltaTime;
            }
            else
            {
                GneratorCoins();
            }

        }

    }

    private void randomZombieTime()
    {
        TimeZombie += 1.0f * Time.deltaTime;
        if (TimeZombie > randomTimeZombie)
        {
            // The timer restarts even when both flags are off, so a zombie only has a chance once
            // per interval.
            if (VRS.b3 || VRS.b4)
            { randomZombie(2.0f); }
            
            // Float Random.Range includes both ends, so the next wait is anywhere from 15 to 50
            // seconds.
            randomTimeZombie = Random.Range(timIntervalZombiemin, timIntervalZombiemax);
            TimeZombie = 0.0f;
        }
    }

    private void randomCarTime()
    {
        TimeCar += 1.0f * Time.deltaTime;

        if (TimeCar > randomTimeCar)
        {
            randomCar();
            randomTimeCar = Random.Range(timIntervalCarmin, timIntervalCarmax);
            TimeCar = 0.0f;
        }
    }

    private void randomEnemy()
    {
        timeEnemy += 1.0f * Time.deltaTime;
        if (timeEnemy > randomTimeEnemy)
        {
            // Integer Random.Range excludes its upper bound, so this picks slot 0, 1 or 2.
            RandomGnerator(0, 3);

            randomTimeEnemy = Random.Range(timIntervalENEMYmin, timIntervalENEMYmax);
            timeEnemy = 0f;
        }
    }

    //----------------Gen Bonus
    private void randomBONUS()
    {
        //BAT
        randomTimeBat -= 1.0f * Time.deltaTime;
        // These timers count down. Each one redraws its interval even when its flag is off, so
        // turning a flag on takes effect at the next expiry.
        if (randomTimeBat < 0)
        {
            randomTimeBat = Random.Range(timIntervalBattmin, timIntervalBatmax);
            if (VRS.b1)
                RandomGnerator(3, 3);
        }

        //BRONIK
        randomTimeBronik -= 1.0f * Time.deltaTime;
        if (randomTimeBronik < 0)
        {
            randomTimeBronik = Random.Range(timIntervalBRONIKmin, timIntervalBRONIKtmax);
            if (VRS.b0)
                RandomGnerator(6, 6);
        }

        //MAGNIT
        randomTimeMagnit -= 1.0f * Time.deltaTime;
        if (randomTimeMagnit < 0)
        {
            randomTimeMagnit = Random.Range(timIntervalMagnitmin, timIntervalMagnitmax);
            if (VRS.b2)
                RandomGnerator(4, 4);
        }

        //OGNETUH
        randomTimeOGNETUH -= 1.0f * Time.deltaTime;
        if (randomTimeOGNETUH < 0)
        {
            randomTimeOGNETUH = Random.Range(timIntervalOGNETUHmin, timIntervalOGNETUHmax);
            if (VRS.b5)
                RandomGnerator(5, 5);
        }

        //TIME//
        if (Time.timeScale >= 1.35f)
        {
            // Runs only while Time.timeScale is at least 1.35; at lower speeds this countdown is
            // paused.
            randomTimeTimer -= 1.0f * Time.deltaTime;
            if (randomTimeTimer < 0)
            {
                randomTimeTimer = Random.Range(timIntervalTimermin, timIntervalTimermax);
                if (VRS.b6)
                    RandomGnerator(7, 7);
            }
        }

        //Teleport
        randomTimeTeleport -= 1.0f * Time.deltaTime;
        if (randomTimeTeleport < 0)
        {
            randomTimeTeleport = Random.Range(timIntervalTeleportmin, timIntervalTeleportmax);
            if (VRS.b7)
                RandomGnerator(8, 8);
        }


    }

    //---------------------------------!!! GENERATOR //
    private void RandomGnerator(int minNum, int maxNum)
    {
        // For equal bounds such as (6, 6), integer Random.Range returns that value, so each bonus
        // call targets exactly one slot.
        numberOBJ = Random.Range(minNum, maxNum);

        // Looks the object up by the list entry's name, so each name must be unique among the
        // active scene objects.
        GameObject thisObject = GameObject.Find(ENEMYOBJ[numberOBJ].name);

        // An object still right of LEFTBORDER + 1 counts as in use, so the next slot is tried,
        // wrapping around. Example: picking 2 from (0, 3) moves to 3, which is above 2, so it
        // wraps to 0. A single-slot call such as (3, 3) goes to 4, then back to 3, and returns if
        // that object is busy.
        if (thisObject.transform.position.x > LEFTBORDER.transform.position.x + 1f)
        {
            numberOBJ++;
            if (numberOBJ > maxNum - 1)
            {
                numberOBJ = minNum;
            }
            thisObject = GameObject.Find(ENEMYOBJ[numberOBJ].name);
            if (thisObject.transform.position.x > LEFTBORDER.transform.position.x + 1f)
                return;
        }

        // Enabling moveObl starts the motion. The object is placed at the right border's x and
        // keeps its own y and z.
        thisObject.GetComponent<moveObl>().enabled = true;
        thisObject.transform.position = new Vector3(thisObject.GetComponent<moveObl>().RigtB.transform.position.x, thisObject.transform.position.y, thisObject.transform.position.z);
        thisObject.GetComponent<moveObl> ().speedMove = 1f;





        // Resets the tekTime growth after every successful spawn.
        tekTime = 0;


        //Set ILLUMINATION!!
        if (thisObject.tag == "BATFLY")
        {
            // Reuse needs these animator flags cleared so a recycled object does not start in its
            // hit or triggered state.
            thisObject.GetComponent<Animator>().SetBool("ColHero", false);
        }

        if (thisObject.tag == "zabor")
        {
            thisObject.GetComponent<Animator>().SetBool("zaborEve", false);
        }

    }

    //GENERATOR MONET
    void GneratorCoins()
    {
        // Integer Random.Range(2, 4) gives 2 or 3, and dividing by 10 gives a 0.2 or 0.3
        // countdown.
        timeCoinsType = Random.Range(2, 4);
        timeCoinsType = timeCoinsType / 10;
        timeCoins = timeCoinsType;

        // intSet is 0, 1 or 2, which picks one of three hard-coded world-position patterns.
        int intSet = Random.Range(0, 3);
        switch (intSet)
        {
            case 0:
                Instantiate(COINS, new Vector3(12, -0, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(10, -0f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(9, -0f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(11, -0f, 0), Quaternion.identity);
                break;
            case 1:
                Instantiate(COINS, new Vector3(10f, 0, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(10f, -0.8f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(10f, 0.8f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(9f, 0, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(11f, 0, 0), Quaternion.identity);
                break;
            case 2:
                Instantiate(COINS, new Vector3(10f, -0.4f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(9f, -0.4f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(8, -0.4f, 0), Quaternion.identity);

                Instantiate(COINS, new Vector3(10f, 0.4f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(9f, 0.4f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(11f, 0.4f, 0), Quaternion.identity);
                break;

            default:
                Instantiate(COINS, new Vector3(9f, -0.8f, 0), Quaternion.identity);
                Instantiate(COINS, new Vector3(11, 0.8f, 0), Quaternion.identity);
                break;
        }

    }

    public void randomCar()
    {
        int index = Random.Range(0, 2);

        if (index > -1)
        {
            // A car whose moveObl is already enabled is still moving, so this spawn is skipped
            // rather than restarting it.
            if ((carLIST[index]) && !(carLIST[index].GetComponent<moveObl>().enabled))
            {
                carLIST[index].GetComponent<moveObl>().enabled = true;
                carLIST[index].transform.position = new Vector3(carLIST[index].GetComponent<moveObl>().RigtB.transform.position.x, carLIST[index].transform.position.y, carLIST[index].transform.position.z);
            }
        }
    }

    public void randomZombie(float xSmesh)
    {
        // zombieLIST must hold at least one entry, because Random.Range(0, 0) returns 0 and the
        // index would then be out of range.
        int index = Random.Range(0, zombieLIST.Count);
        if (index > -1)
        {
            if ((zombieLIST[index]))
            {
                // If the random pick is moving, either through moveObl or by itself, the scan
                // below starts the first free zombie and stops.
                if ((!zombieLIST[index].GetComponent<moveObl>().enabled)&& (!zombieLIST[index].GetComponent<zombie>().movingSelf))
                {
                    zombieLIST[index].GetComponent<moveObl>().enabled = true;
                    // xSmesh places the zombie that far right of the border; randomZombieTime
                    // passes 2.0.
                    zombieLIST[index].transform.position = new Vector3(zombieLIST[index].GetComponent<moveObl>().RigtB.transform.position.x + xSmesh, zombieLIST[index].transform.position.y, zombieLIST[index].transform.position.z);
                }
                else
                    for (int i = 0; i < zombieLIST.Count; i++)
                    {
                        if ((zombieLIST[i]) && (!zombieLIST[i].GetComponent<moveObl>().enabled) && (!zombieLIST[i].GetComponent<zombie>().movingSelf))
                        {
                            zombieLIST[i].GetComponent<moveObl>().enabled = true;
                            zombieLIST[i].transform.position = new Vector3(zombieLIST[i].GetComponent<moveObl>().RigtB.transform.position.x + xSmesh, zombieLIST[i].transform.position.y, zombieLIST[i].transform.position.z);
                            return; 
                        }
                    }
            }
        }
    }

}
