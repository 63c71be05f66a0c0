using UnityEngine;

public class WheelRotation : MonoBehaviour
{
    public Transform[] wheels;
    public float RotaionSpeed = 20;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if(wheels != null)
        {
            foreach (Transform wheel in wheels)
            {
                // Each wheel turns about its local X axis at RotaionSpeed degrees per second and
                // stops when time scale is zero.
                wheel.Rotate(Vector3.right * Time.deltaTime * RotaionSpeed);
            }
        }
    }
}
