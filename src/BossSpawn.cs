/*
 * Spawns one boss at the spawn point every 30 seconds, the first after 30 seconds, through a
 * repeating invoke of Spawn by name.
 */
using UnityEngine;

public class BossSpawn : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject bossDog;

    void Start()
    {
        InvokeRepeating("Spawn", 30f, 30f);
    }

    void Update()
    {

    }

    void Spawn()
    {
        Instantiate(bossDog, spawnPoint.position, Quaternion.identity);
    }
}
