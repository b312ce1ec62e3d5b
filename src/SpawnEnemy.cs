/*
 * Runs a wave-based enemy spawner from Update, using integer flags. A 50-second countdown starts
 * FirstStage, which sets waveNow and StartNow to 1. On the next frame the case for that wave picks
 * an enemy count, sets Process to 1 and clears StartNow. Enemies then spawn one per spawnerRate
 * seconds. When the static confirmKilled equals EnemyRandom, a 15 to 29 second countdown runs, and
 * CheckWave then starts NewStage for the next wave.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpawnEnemy : MonoBehaviour
{
    public int waveNow;
    public Text textCount;

    


    public float countStart;

    public GameObject[] Ant;
    public Transform[] PositionAnt;

    public float spawnerRate;
    public int EnemySpawn;

    /// <summary>
    /// Kill counter that ends a wave when it equals EnemyRandom; nothing in this class increases
    /// it, and each stage start resets it to 0.
    /// </summary>
    public static int confirmKilled;
    /// <summary>
    /// Equals 1 while a wave is spawning or the next stage is pending, and 0 during the countdown
    /// between waves.
    /// </summary>
    int Process;
    /// <summary>
    /// Set to 1 by FirstStage and NewStage, and cleared by the wave case that sets up the enemy
    /// counts.
    /// </summary>
    int StartNow;
    public int EnemyRandom;
    private float timer;

    public GameObject ChildrenIn;


    GameObject spawnAllready;

    public GameObject TexthaveCount;
    public GameObject TextStartIn;
    public Text TextWave;
    public static int ScoreKilled;


    void Start()
    {
        countStart = 50f;
        waveNow = 0;
        StartNow = 0;

        confirmKilled = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if(waveNow == 0 && StartNow == 0)
        {
            countStart -= Time.deltaTime;
            textCount.text = string.Empty + countStart.ToString("0");

        }

        if (waveNow == 0 && StartNow == 0 && countStart < 1)
        {

            StartCoroutine(FirstStage());


        }

        // The timer also runs during countdowns, so a wave's first enemy can appear on the first
        // frame after setup.
        timer += Time.deltaTime;


        if (waveNow == 1 && StartNow == 1)
        {
           

            // The int Range excludes its maximum, so wave 1 spawns 4 to 8 enemies. The increment
            // raises the kill target by one: for example, 6 spawned means confirmKilled must reach
            // 7.
            EnemyRandom = UnityEngine.Random.Range(4, 9);
            EnemySpawn = EnemyRandom;
            EnemyRandom++;

            Process = 1;
            StartNow = 0;


        }


        if (waveNow == 2 && StartNow == 1)
        {

            EnemyRandom = UnityEngine.Random.Range(5, 12);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }

        if (waveNow == 3 && StartNow == 1)
        {
            // From wave 3 on, each case also shortens spawnerRate, down to 1 second in wave 10;
            // waves 1 and 2 keep the Inspector value.
            spawnerRate = 1.8f;

            EnemyRandom = UnityEngine.Random.Range(7, 20);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }

        if (waveNow == 4 && StartNow == 1)
        {
            spawnerRate = 1.7f;

            EnemyRandom = UnityEngine.Random.Range(9, 25);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }

        if (waveNow == 5 && StartNow == 1)
        {
            spawnerRate = 1.5f;

            EnemyRandom = UnityEngine.Random.Range(10, 26);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }

        if (waveNow == 6 && StartNow == 1)
        {
            spawnerRate = 1.3f;

            EnemyRandom = UnityEngine.Random.Range(15, 30);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }

        if (waveNow == 7 && StartNow == 1)
        {
            spawnerRate = 1.3f;

            EnemyRandom = UnityEngine.Random.Range(15, 30);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }
        if (waveNow == 8 && StartNow == 1)
        {
            spawnerRate = 1.3f;

            EnemyRandom = UnityEngine.Random.Range(15, 30);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }
        if (waveNow == 9 && StartNow == 1)
        {
            spawnerRate = 1.3f;

            EnemyRandom = UnityEngine.Random.Range(15, 30);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }
        if (waveNow == 10 && StartNow == 1)
        {
            spawnerRate = 1f;

            EnemyRandom = UnityEngine.Random.Range(15, 30);
            EnemySpawn = EnemyRandom;

            Process = 1;
            StartNow = 0;


        }




        // This check follows the wave cases so that a new wave's EnemyRandom is set before it is
        // compared. Otherwise the leftover 0 would equal the freshly reset confirmKilled and end
        // the wave at once.
        if (waveNow >= 1 && EnemyRandom == confirmKilled)
        {
            Process = 0;
            countStart = UnityEngine.Random.Range(15, 30);
            EnemyRandom = 0;
            confirmKilled = 0;
            

            // Leaving confirmKilled at -1 keeps it from matching the 0 in EnemyRandom, so
            // countStart is not re-rolled on every frame of the countdown.
            confirmKilled--;
        }



     

        // At most one enemy spawns per spawnerRate seconds; for example, at 1.5 with 10 enemies
        // the last appears about 13.5 seconds after the first.
        if (Process == 1 && timer >= spawnerRate && EnemySpawn > 0)
        {


            SpawningEnemy();
            timer = 0;



        }




        if (Process == 0 && EnemySpawn == 0 && waveNow >= 1)
        {
            TexthaveCount.SetActive(true);
            TextStartIn.SetActive(true);
            countStart -= Time.deltaTime;
            textCount.text = string.Empty + countStart.ToString("0");


            

            
               
            if (countStart <= 0)
            {
                // Setting Process to 1 stops this countdown branch from repeating and meets the
                // Process check in CheckWave.
                Process = 1;
                
               CheckWave();
                
            }
            

        }
    }

    /// <summary>
    /// Starts NewStage for waves 1 to 10 once the countdown is at or below 1.5. For waveNow above
    /// 10 no case matches, so no further stage starts.
    /// </summary>
    void CheckWave()
    {

        if (waveNow == 1 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());
          

        }

        if (waveNow == 2 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());



        }

        if (waveNow == 3 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());



        }

        if (waveNow == 4 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());



        }

        if (waveNow == 5 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());



        }

        if (waveNow == 6 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());



        }

        if (waveNow == 7 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());
            


        }
        if (waveNow == 8 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());



        }
        if (waveNow == 9 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());



        }
        if (waveNow == 10 && countStart <= 1.5f && Process == 1)
        {
            StartCoroutine(NewStage());



        }


    }

    void SpawningEnemy()
    {

        // The int Range excludes its maximum, so both picks are valid indices as long as Ant and
        // PositionAnt are not empty.
        int RandomSpawn = UnityEngine.Random.Range(0, Ant.Length);
        int RandomPoint = UnityEngine.Random.Range(0, PositionAnt.Length);
        EnemySpawn--;

        spawnAllready = Instantiate(Ant[RandomSpawn], PositionAnt[RandomPoint].transform.position, Quaternion.identity);
        spawnAllready.transform.SetParent(ChildrenIn.transform);


    }

    IEnumerator FirstStage()
    {
        textCount.text = "START!";

        yield return new WaitForSeconds(1f);
        TextStartIn.SetActive(false);
        TexthaveCount.SetActive(false);
        waveNow = 1;
        StartNow = 1;
        confirmKilled = 0;
        EnemyRandom = 0;

    }

    /// <summary>
    /// After two seconds of START!, hides the countdown text and writes the finished wave number to
    /// TextWave. Only then does it raise waveNow and set StartNow for the next frame's wave case.
    /// </summary>
    IEnumerator NewStage()
    {
        textCount.text = "START!";

        yield return new WaitForSeconds(2f);
        TextStartIn.SetActive(false);
        TexthaveCount.SetActive(false);
        TextWave.text = string.Empty + waveNow.ToString("0");
        waveNow += 1;
        StartNow = 1;
        confirmKilled = 0;


    }



}
