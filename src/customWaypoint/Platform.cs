/*
 * Moves this object along waypoints pulled one at a time from a PathManager's Transform
 * enumerator. Start snaps it to the first waypoint and targets the second. Each Update turns
 * toward the target, steps to it, and advances once within reachedDistance. Movement stops when
 * the enumerator yields null.
 */
namespace customWaypoint
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class Platform : MonoBehaviour
    {
        public PathManager _PathManager;
        public float reachedDistance = 0.5f;
        private Transform nextPoint;
        public float speed;
        public bool fastRotate = false;

        private IEnumerator<Transform> enumerator;

        // Start is called before the first frame update
        private void Start()
        {
            if (this._PathManager == null)
            {
                Debug.LogError("Path is null");
                return;
            }

            this.enumerator = _PathManager.GetEnumerator();
            // The first MoveNext is required before Current holds the starting waypoint.
            enumerator.MoveNext();

            if (enumerator.Current == null)
            {
                Debug.LogError("Current is Null");
                return;
            }

            transform.position = enumerator.Current.position;
            enumerator.MoveNext();
            nextPoint = enumerator.Current;
        }

        // Update is called once per frame
        private void Update()
        {
            if (nextPoint == null)
            {
                return;
            }

            var lookrotation = Quaternion.LookRotation(nextPoint.position - transform.position);

            // Without fastRotate, Lerp closes deltaTime*0.5 of the remaining angle each frame,
            // about 1% at 50 fps, so the turn eases in slowly.
            if (!fastRotate)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, lookrotation, Time.deltaTime * .5f);
            }
            else
            {
                transform.LookAt(nextPoint.position);
            }

            // MoveTowards caps each step at speed*deltaTime and never overshoots the target.
            transform.position = Vector3.MoveTowards(transform.position, nextPoint.position, Time.deltaTime * speed);

            if (Vector3.Distance(transform.position, nextPoint.position) <= reachedDistance)
            {
                enumerator.MoveNext();
                nextPoint = enumerator.Current;
            }
        }
    }
}
