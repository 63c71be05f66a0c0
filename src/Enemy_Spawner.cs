/*
 * After an initial delay, spawns EnemyCount enemies one at a time at this position, with a fixed
 * pause between spawns. Each enemy is a random prefab given a random PathManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using customWaypoint;

public class Enemy_Spawner : MonoBehaviour
{

    public GameObject[] enemies;
    public PathManager[] pathManagers;
    public int EnemyCount;
    public int waitTime = 3;
    WaitForSeconds time;
    WaitForSeconds startTime;
    public int waitToStart = 0;
    // Start is called before the first frame update
    void Start()
    {
        // The waits are built once in Start, so changing waitTime or waitToStart later has no
        // effect.
        time = new WaitForSeconds(waitTime);
        startTime = new WaitForSeconds(waitToStart);
        StartCoroutine(spawnEnemy());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator spawnEnemy()
    {
        yield return startTime;
        while(EnemyCount > 0)
        {
            GameObject enemy = Instantiate(enemies[Random.Range(0, enemies.Length)], transform.position, new Quaternion(0,180,0,1));
            // Each prefab needs a Platform component for this assignment.
            enemy.GetComponent<Platform>()._PathManager = pathManagers[Random.Range(0, pathManagers.Length)];
            EnemyCount--;
            yield return time;
        }
    }
}
