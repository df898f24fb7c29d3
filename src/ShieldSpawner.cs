/*
 * Spawns shields on a timer and raises difficulty as shields are broken. Each Break calls LevelUp,
 * and its first call starts both spawning and the weapon. Later levels swap the pool of direction
 * strings and shorten the spawn interval. FixedUpdate creates a shield whenever the timer passes
 * the interval, giving it a random direction from the current pool and possibly a reward type.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShieldSpawner : MonoBehaviour
{
    [SerializeField]
    private GameObject shield;
    [SerializeField]
    private UIManager ui;
    private float spawnTime = 1.5f, timer;
    public int level;
    public bool gameStarted;
    public int goldenChance;
    /// <summary>
    /// Current pool of direction strings. It stays empty until level 1 assigns d1, in the same call
    /// that sets gameStarted.
    /// </summary>
    private List<string> directions = new List<string>();
    public List<string> d1 = new List<string>();
    public List<string> d2 = new List<string>();
    public List<string> d3 = new List<string>();
    public List<string> d4 = new List<string>();
    public List<string> d5 = new List<string>();
    public List<string> d6 = new List<string>();
    public List<string> d7 = new List<string>();
    public List<string> d8 = new List<string>();
    public List<string> d9 = new List<string>();
    public List<string> d10 = new List<string>();
    public List<string> d11 = new List<string>();
    public List<string> d12 = new List<string>();
    void FixedUpdate()
    {
        if (gameStarted && !GameManager.instance.paused)
        {
            // Subtracting spawnTime instead of zeroing the timer keeps the leftover time, so the
            // average interval stays at spawnTime.
            timer += Time.deltaTime;
            if (timer >= spawnTime)
            {
                GameObject s = Instantiate(shield, transform.position, Quaternion.identity);
                int random = Random.Range(0, directions.Count);
                s.GetComponent<Break>().direction = directions[random];

                // The upper bound is exclusive. With goldenChance 100, values 1 to 3 (3%) give
                // gold, 4 to 6 (3%) give mana and 7 (1%) gives health. A value of 0 or 8 and above
                // gives a plain shield.
                int goldenNr = Random.Range(0, goldenChance);
                if (goldenNr == 1 || goldenNr == 2 || goldenNr == 3)
                    s.GetComponent<Break>().gold = true;
                else if (goldenNr == 4 || goldenNr == 5 || goldenNr == 6)
                    s.GetComponent<Break>().mana = true;
                else if (goldenNr == 7)
                    s.GetComponent<Break>().health = true;
                timer -= spawnTime;
            }
        }
    }
    public void LevelUp()
    {
        level++;
        ui.UpdatePoints(level);
        // Level 1 starts spawning, and the band checks below still run for it.
        if(level == 1)
        {
            gameStarted = true;
            FindObjectOfType<Weapon>().gameStarted = true;
            directions = d1;
            spawnTime = 1.5f;
            ui.MoveHP(true);
        }
        // Bands of 10 levels, later 20 and then 25, alternate between a new direction pool and a
        // shorter interval. An interval band keeps the pool from the band before it. Example:
        // level 45 keeps d4 and sets the interval to 1.3 seconds. From level 300 on, nothing
        // changes.
        if (level < 10)
        {
            directions = d1;
        }
        else if (level < 20)
        {
            directions = d2;
        }
        else if (level < 30)
        {
            directions = d3;
        }
        else if (level < 40)
        {
            directions = d4;
        }
        else if (level < 50)
        {
            spawnTime = 1.3f;
        }
        else if (level < 60)
        {
            directions = d5;
        }
        else if (level < 70)
        {
            directions = d6;
        }
        else if (level < 80)
        {
            directions = d7;
        }
        else if (level < 90)
        {
            spawnTime = 1.1f;
        }
        else if (level < 100)
        {
            directions = d8;
        }
        else if (level < 120)
        {
            spawnTime = 1;
        }
        else if (level < 140)
        {
            directions = d9;
        }
        else if (level < 160)
        {
            spawnTime = 0.9f;
        }
        else if (level < 180)
        {
            directions = d10;
        }
        else if (level < 200)
        {
            spawnTime = 0.8f;
        }
        else if (level < 225)
        {
            directions = d11;
        }
        else if (level < 250)
        {
            spawnTime = 0.7f;
        }
        else if (level < 275)
        {
            directions = d12;
        }
        else if (level < 300)
        {
            spawnTime = 0.6f;
        }

    }
}
