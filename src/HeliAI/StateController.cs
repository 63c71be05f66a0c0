namespace HeliAI
{
    using UnityEngine;

    public class StateController : MonoBehaviour
    {
        private HeliAI Heli;
        public State DefaultState;

        // Start is called before the first frame update
        private void Start()
        {
            // Getting HeliAi.
            this.Heli = this.GetComponent<HeliAI>();
        }

        // Update is called once per frame
        private void Update()
        {
            // Heli is fetched in Start, so the HeliAI component must sit on this same GameObject.
            this.DefaultState.UpdateState(this.Heli);
        }
    }
}
