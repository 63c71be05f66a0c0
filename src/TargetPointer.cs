using UnityEngine;

public class TargetPointer : MonoBehaviour
{
    public RectTransform myPosition;
    public GameObject target;
    public Vector2 _TargetPositionIn2D;
    // Start is called before the first frame update
    void Start()
    {
        _TargetPositionIn2D = new Vector2();
        myPosition = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        _TargetPositionIn2D = Camera.main.WorldToScreenPoint(target.transform.position);

        // Each frame moves a fraction deltaTime*0.5 of the remaining gap, so at 60 fps it closes
        // about 0.8% per frame and eases in.
        myPosition.localPosition = Vector3.Lerp(myPosition.position,_TargetPositionIn2D, Time.deltaTime * 0.5f );
    }
}
