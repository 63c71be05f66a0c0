/*
 * Keeps an asset-held list of enemy objects without duplicates. initList must run first: Add
 * silently does nothing while the list is null.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName ="enemy",menuName ="Enemy")]
public class EnemyList:ScriptableObject
{
    public List<GameObject> enemyList;

    public void initList()
    {
        enemyList = new List<GameObject>();
    }

    public void Add(GameObject newEnemy)
    {
        if (enemyList != null && enemyList.Contains(newEnemy))
        {
            return;
        }
        if (enemyList!=null)
              enemyList.Add(newEnemy);
    }
    public void Remove(GameObject remove)
    {
        // Remove and resetList assume initList has already created the list.
        if (enemyList.Contains(remove))
        {
            enemyList.Remove(remove);
        }
    }
    public void resetList()
    {
        enemyList.Clear();
    }
}
