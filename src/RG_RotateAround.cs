using UnityEngine;

namespace RG_RotateAround1
{
    /// <summary>
    /// While enabled, turns its object around target about the world up axis at speed degrees a
    /// second.
    /// </summary>
    public class RG_RotateAround : MonoBehaviour
    {
        public Transform target;
        public float speed = 20f;

        void Update()
        {
            Quaternion turn = Quaternion.Euler(0, speed * Time.deltaTime, 0);
            transform.position = target.position + turn * (transform.position - target.position);
            transform.rotation = turn * transform.rotation;
        }
    }
}
