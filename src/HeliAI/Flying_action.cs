/*
 * Action asset that spins the rotor each frame, then climbs while ground lies within maxHeight
 * below, otherwise flies forward.
 */
namespace HeliAI
{
    using UnityEngine;

    [CreateAssetMenu(fileName = "flyingAction")]
    public class Flying_action : Action
    {
        public override void DO(HeliAI aI)
        {
            this.FlyingAction(aI);
        }

        private void FlyingAction(HeliAI heliAI)
        {
            // Spins movingSpeed*200 degrees per second about the up axis; movingSpeed 2 gives 400.
            heliAI.heliMoter.transform.Rotate(Vector3.up * Time.deltaTime * (heliAI.movingSpeed * 200));

            if (heliAI != null)
            {
                // A downward ray hitting layerMask within maxHeight means too low, so climb.
                if (Physics.Raycast(heliAI.rayPoint.position, Vector3.down, out var hit, heliAI.maxHeight, heliAI.layerMask))
                {
                    heliAI.transform.Translate(Vector3.up * Time.deltaTime * heliAI.movingSpeed);
                }
                else
                {
                    heliAI.transform.Translate(Vector3.forward * Time.deltaTime * heliAI.movingSpeed);
                }
            }
        }
    }
}
