using System;

namespace UnityStandardAssets.Utility
{
    using UnityEngine;

    /// <summary>
    /// Keeps the camera a fixed distance behind the target on the x-z plane. Yaw and height are
    /// damped separately.
    /// </summary>
    public class SmoothFollow : MonoBehaviour
    {
        [SerializeField]
        private float distance = 10.0f;
        [SerializeField]
        private float height = 5.0f;
        [SerializeField]
        private Transform target;

        /// <summary>
        /// At the default of 0 the camera never turns, because LerpAngle with t = 0 keeps the
        /// current angle.
        /// </summary>
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;

        // Use this for initialization
        private void Start() { }

        // Update is called once per frame
        private void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
                return;

            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle,
                wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight,
                heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // Steps back along the damped yaw. With yaw 0 and distance 10, the camera sits at z -
            // 10 from the target.
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            // Always look at the target
            transform.LookAt(target);
        }

    }
}
