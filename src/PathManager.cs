/*
 * Holds a list of waypoint transforms and exposes them as an endless back-and-forth sequence.
 * OnDrawGizmos draws blue lines between consecutive points in the editor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PathManager : MonoBehaviour
{

    public Transform[] points;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator<Transform> GetEnumerator()
    {
        if(points == null || points.Length < 1)
        {
            yield break;
        }
        var indx = 0;
        var dir = 1;
        // Never ends for a non-empty list: with 3 points it yields 0,1,2,1,0,1,... and a single
        // point repeats forever because the clamp holds indx at 0.
        while(true)
        {
            yield return points[indx];

            if(indx <=0) {
                dir = 1;
            }
            if(indx >= points.Length -1) {
                dir = -1;
            }
            indx = Mathf.Clamp(indx + dir, 0, points.Length - 1);
        }
    }
    void OnDrawGizmos()
    {
        if(points == null || points.Length <1)
        {
            return;
        }
        for(var i =1; i < points.Length; i++)
        {
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(points[i-1].position, points[i].position);
        }
    }
}
