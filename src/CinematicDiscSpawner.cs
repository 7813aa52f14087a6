/*
 * Spawns enemies from a prefab list at spawn points, both picked at random, on request rather than
 * on a timer. Spawn makes one, and SuperSpawn makes a burst of 25.
 */
using UnityEngine;

public class CinematicDiscSpawner : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] enemyPrefabs;
    int randEnemy;
    int randSpawn;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Spawn()
    {
        // The integer Random.Range excludes its upper bound, so the index stays inside the array.
        // An empty array would make the lookup fail.
        randEnemy = Random.Range(0, enemyPrefabs.Length);
        randSpawn = Random.Range(0, spawnPoints.Length);
        Instantiate(enemyPrefabs[randEnemy], spawnPoints[randSpawn].position, transform.rotation);
    }

    public void SuperSpawn()
    {
        for (int i = 0; i < 25; i++)
        {
            randEnemy = Random.Range(0, enemyPrefabs.Length);
            randSpawn = Random.Range(0, spawnPoints.Length);
            Instantiate(enemyPrefabs[randEnemy], spawnPoints[randSpawn].position, transform.rotation);
        }
    }
}
