/*
 * Keeps a lazily created singleton list of IEnemy objects. GetEnemy hands out and removes the
 * oldest held enemy, or returns null when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyHolder : MonoBehaviour
{
    private static EnemyHolder enemyHolder;

    [SerializeField]
    private List<IEnemy> enemies = new List<IEnemy>();
    /// <summary>
    /// The first EnemyHolder to wake claims the static slot; any later one leaves it unchanged.
    /// </summary>
    private void Awake()
    {
        if (enemyHolder==null)
        {
            enemyHolder = this;
        }
    }

    private void Start()
    {
    }

    public static EnemyHolder _Instance
    {
        get
        {
            if (enemyHolder!=null)
            {
                return enemyHolder;
            }

            // With none in the scene yet, one is made on its own GameObject; AddComponent wakes it.
            return enemyHolder=new GameObject("EnemyHolder").AddComponent<EnemyHolder>();
        }
    }


    public void holdEnemy(IEnemy enemy)
    {
        enemies.Add(enemy);
    }

    public void releaseEnemy(IEnemy enemy)
    {
        enemies.Remove(enemy);
    }

    /// <summary>
    /// Takes from index 0, so enemies come back in the order holdEnemy added them.
    /// </summary>
    public IEnemy GetEnemy()
    {
        if (enemies.Count>0)
        {
            var enemy = enemies[0];
            releaseEnemy(enemy);
            return enemy;

        }

        return null;
    }
}
