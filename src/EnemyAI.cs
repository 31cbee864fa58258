using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAI : MonoBehaviour
{
    // place all enemies in the inspector
    public GameObject[] enemy;

    /// <summary>
    /// Kept false while the wave message is shown so no zombies spawn during it.
    /// </summary>
    private bool generateEnemies = true;
    // time after which the next enemies may be generated
    private float NextEnemy;
    public virtual void Update()
    {
        // Enemies keep coming until enough of them have been killed in the current wave
        if (Common.noOfEnemiesKilled < Common.minEnemiesKilled)
        {
            // Keeps the spawn cap above the kill target; e.g. a cap of 6 reaching a target of 6
            // becomes a cap of 9.
            if (Common.NoOfEnemies == Common.minEnemiesKilled)
            {
                Common.NoOfEnemies = Common.NoOfEnemies + 3;
            }
            // enemies are generated if they are not more than the max allowed and a certain wait time has passed
            // wait time is important as otherwise all enemies get generated in a decond in volves of tens of thousands. 
            if (Common.NoOfEnemies > Common.currentEnemies && Time.time > NextEnemy && generateEnemies && !Common.gameOver)
            {
                //This generates the enemies randomly but not all at the same time
                //At the same time it also assigns the positions of the generating the enemies through random numbers 
                var zombiePrefab = enemy[Random.Range(0, enemy.Length)];
                var zombiePrefab1 = enemy[Random.Range(0, enemy.Length)];
                var zombiePrefab2 = enemy[Random.Range(0, enemy.Length)];

                // With integer arguments Random.Range leaves out the top value, so the gap is 1 to
                // 5 whole seconds.
                NextEnemy = Time.time + Random.Range(1, 6);

                //zombie spawns at the top
                Instantiate(zombiePrefab, new Vector3(Random.Range(-6, 6), 0, Random.Range(95, 105)),
                    new Quaternion(0, 90, 0, 0));
                //Another zombie spawns randromly at the left
                Instantiate(zombiePrefab1, new Vector3(Random.Range(-86, -102), 0, Random.Range(-2, 12)),
                                    Quaternion.Euler(Mathf.Clamp(Time.time, 0, 0), 90, 0));
                //Zombie spawns at the right at a random location
                Instantiate(zombiePrefab2, new Vector3(Random.Range(74, 82), 0, Random.Range(-2, 11)),
                                        Quaternion.Euler(Mathf.Clamp(Time.time, 0, 0), -90, 0));
                //the current enemies counter gets incremented
                Common.currentEnemies += 3;
            }
        }
        else if (!Common.gameOver)
        {
            // Next wave: clear the field, repair the fences and show the wave message
            killRemainingEnemies();
            resetFencesHealth();
            Common.wave += 1;
            Common.minEnemiesKilled += 1;
            // Adding the wave component shows the wave message; removeWaveMessage takes it off
            // after 2 seconds.
            gameObject.AddComponent("wave");
            // Keeps spawning off until the coroutine turns it back on, even though the kill count
            // resets at once.
            generateEnemies = false;
            StartCoroutine_Auto (removeWaveMessage());
        }
    }

    /// <summary>
    /// Destroys every object tagged Enemy and zeroes both counters, which moves the next Update
    /// back to spawning.
    /// </summary>
    public virtual void killRemainingEnemies()
    {		
        // Kill zombies that are still around
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemies.Length; i++)
        {
            GameObject remainingEnemy = enemies[i];
            Destroy(remainingEnemy);
        }
        Common.noOfEnemiesKilled = 0;
        Common.currentEnemies = 0;
    }
    // this coroutine removes the wave message after a delay of 2 seconds so that it stays and does not disappear immediately as soon as it pops up
    public virtual IEnumerator removeWaveMessage()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject.GetComponent("wave"));
        generateEnemies = true;

    }


    /// <summary>
    /// Puts all fences back to full health and clears their attacked flags between waves.
    /// </summary>
    public virtual void resetFencesHealth()
    {
        Common.fenceBarbedHealth = 50;
        Common.fenceMetalHealth = 50;
        Common.fenceWoodenHealth = 50;
        Common.fbAttacked = false;
        Common.fmAttacked = false;
        Common.fwAttacked = false;
    }
}
