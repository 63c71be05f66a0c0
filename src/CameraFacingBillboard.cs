/*
 * Each LateUpdate, turns this object to face the main camera's view direction, with the camera's
 * up axis.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    public Camera m_Camera;
    void Awake(){
        m_Camera = Camera.main;
    }
    void LateUpdate(){
         transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward,
                             m_Camera.transform.rotation * Vector3.up);
    }

}
