/*
 * Turns a mouse or touch drag, read through CF2Input, into movement and tilt. Update records the
 * press point and the current point in world space. FixedUpdate moves _Object opposite the drag
 * vector, clamped to length 1, and MoveObject tilts _model toward a yaw and roll chosen from that
 * direction. On release, _model eases back to level and keeps only its yaw.
 */
using UnityEngine;
using ControlFreak2;


public class JoyStick : MonoBehaviour
{

    private float tiltAngle = 180f;
    private float rotSpeed = 20f;
    public Vector2 iniPosition;
    public Vector2 finPosition;
    public GameObject _Object;

    protected bool isPressed;
    protected Vector2 rotationAngle;
    protected float xAixe;
    protected float yAixe;
    public float speed;
    public GameObject _model;
    [HideInInspector]
    public float desiredRot;

    void Start()
    {
         desiredRot = _model.transform.eulerAngles.z;
    }
    // Update is called once per frame
    void Update()
    {
        if (CF2Input.GetMouseButtonDown(0))
        {
            iniPosition = Camera.main.ScreenToWorldPoint(new Vector3(CF2Input.mousePosition.x, 
                                                                     CF2Input.mousePosition.y, Camera.main.transform.position.z));
        }
        if (CF2Input.GetMouseButton(0)) {

            isPressed = true;
            finPosition = Camera.main.ScreenToWorldPoint(new Vector3(CF2Input.mousePosition.x, 
                                                                     CF2Input.mousePosition.y, Camera.main.transform.position.z));
            rotationAngle = Camera.main.ScreenToWorldPoint(new Vector3(CF2Input.mousePosition.x * tiltAngle, 
                                                                       CF2Input.mousePosition.y * tiltAngle, .5f));
            
        }
        else{
            isPressed = false;
            Quaternion rot = Quaternion.Euler(0, _model.transform.eulerAngles.y, 0);
            // A Slerp factor of deltaTime * 10 eases about a sixth of the way per frame at 60 fps.
            _model.transform.localRotation = Quaternion.Slerp(_model.transform.rotation, rot, Time.deltaTime * 10);
        }
    }

    void FixedUpdate(){
        if (isPressed)
        {
            // The vector is negated, so a drag of (2, 0) gives dir (-1, 0) and the object moves
            // left.
            Vector2 dir = Vector2.ClampMagnitude(-(finPosition - iniPosition), 1);
            MoveObject(dir);
        }
    }
    
    public void MoveObject(Vector2 dir)
    {
        _Object.transform.Translate(dir * speed * Time.deltaTime);
        // Yaw is -180 for leftward movement. Roll is 30 when dir.y > 0 and -30 otherwise, but it
        // is set to 0 when dir.y is in [0.2, 0.3).
        int rotYAngle = dir.x>=0?0:-180;
        int rotXAngle = dir.y > 0?30:-30 ;
        if (dir.y >= 0.2f && dir.y < 0.3) {
            rotXAngle = 0;
        }
        Quaternion rot = Quaternion.Euler(0, rotYAngle, rotXAngle);
        _model.transform.localRotation = Quaternion.Slerp(_model.transform.rotation, rot, Time.deltaTime * 10);
    }

    private void OnMouseDrag(float finalAngle)
    {
        
    }

}
