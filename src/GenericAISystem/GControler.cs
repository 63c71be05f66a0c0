namespace GenericAISystem
{
    using UnityEngine;

    /// <summary>
    /// Empty component; attaching it has no effect on the object.
    /// </summary>
    public class GControler : MonoBehaviour
    {
        // Start is called before the first frame update
        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {
        }
    }
}
