namespace HeliAI
{
    using UnityEngine;

    /// <summary>
    /// Holds the tuning data that the actions read; maxHeight is the length of the downward ray in
    /// world units.
    /// </summary>
    public class HeliAI : MonoBehaviour
    {
        public Transform rayPoint;
        public LayerMask layerMask;
        public int maxHeight;
        public float movingSpeed;
        public GameObject heliMoter;

        // Start is called before the first frame update
        private void Start()
        {
            
        }
    }
}
