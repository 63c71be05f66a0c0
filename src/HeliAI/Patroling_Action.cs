/*
 * Action asset moving the HeliAI forward along its local axis at movingSpeed units per second.
 */
namespace HeliAI
{
    using UnityEngine;

    [CreateAssetMenu(fileName = "MovingState")]
    public class Patroling_Action : Action
    {
        public override void DO(HeliAI aI)
        {
            aI.transform.Translate(Vector3.forward * aI.movingSpeed * Time.deltaTime);
        }
    }
}
