using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-wide list of IEnemy objects that hands them out first in, first out.
/// </summary>
public class EnemyHolder : MonoBehaviour
{
    private static EnemyHolder enemyHolder;

    [SerializeField]
    private List<IEnemy> enemies;
    /// <summary>
    /// The first instance to wake becomes the shared one; later ones are ignored but not destroyed.
    /// </summary>
    private void Awake()
    {
        if (enemyHolder==null)
        {
            enemyHolder = this;
        }
    }

    /// <summary>
    /// The list is created in Start, so holdEnemy called before Start throws on a null list.
    /// </summary>
    private void Start()
    {
       enemies=new List<IEnemy>();
    }

    public static EnemyHolder _Instance
    {
        get
        {
            if (enemyHolder!=null)
            {
                return enemyHolder;
            }

            // Creating a MonoBehaviour with new gives an object with no GameObject, and its list
            // stays null because Start never runs.
            return enemyHolder=new EnemyHolder();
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
    /// Removes and returns the oldest enemy, or null when the list is empty.
    /// </summary>
    public IEnemy GetEnemy()
    {
        if (enemies.Count>0)
        {
            var temp = enemies[0];
            releaseEnemy(temp);
            return temp;

        }

        return null;
    }
}
