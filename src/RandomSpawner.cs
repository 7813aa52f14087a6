/*
 * Spawns a random prefab at a random spawn point on a repeating timer. The start delay and period
 * are picked by the spawner object's name.
 */
using UnityEngine;

public class RandomSpawner : MonoBehaviour
{

    public Transform[] spawnPoints;
    public GameObject[] enemyPrefabs;
    int randEnemy;
    int randSpawn;

    float startTime;
    float repeatTime;

    void Start()
    {
        // Floppy spawns first at 6 s and then every 3 s. Disc uses 15 s and 2 s, AIM guy 35 s and
        // 35 s, and homing 20 s and 10 s.
        if (gameObject.name == "Floppy Spawner")
        {
            startTime = 6f;
            repeatTime = 3f;
        }
        else if (gameObject.name == "Disc Spawner")
        {
            startTime = 15f;
            repeatTime = 2f;
        }
        else if (gameObject.name == "AIMGuy Spawner")
        {
            startTime = 35f;
            repeatTime = 35f;
        }
        else if (gameObject.name == "Homing Spawner")
        {
            startTime = 20f;
            repeatTime = 10f;
        }

        // Any other name leaves both times at 0.
        InvokeRepeating("Spawn", startTime, repeatTime);

    }

    

    void Update()
    {
        

    }

    public void Spawn()
    {
        // The integer Random.Range excludes its upper bound, so both indexes stay inside their
        // arrays.
        randEnemy = Random.Range(0, enemyPrefabs.Length);
        randSpawn = Random.Range(0, spawnPoints.Length);
        Instantiate(enemyPrefabs[randEnemy], spawnPoints[randSpawn].position, transform.rotation);
    }


}
