/*
 * Activates the linked next point whenever this object is disabled.
 */
using UnityEngine;

public class nextLevel : MonoBehaviour
{
    public GameObject nextPoint;
    void OnDisable()
    {
        nextPoint.SetActive(true);
    }
  
}
