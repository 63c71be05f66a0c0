/*
 * Patrol action: it walks at walking speed to random patrol points and switches to the running
 * action whenever a collider on TargetLayer is within raduis of the enemy.
 */
using UnityEngine;

namespace GenaricAISystem
{ 
    [CreateAssetMenu(fileName = "Walking", menuName = "GenericAISystem/Walking")]
public class Walking : GAction
{
        Collider[] collider;
        public LayerMask TargetLayer;
        public override void DO(GController controller)
    {
        walking(controller);
    }

        int index = 0;
        void walking(GController controller)
        {
            controller.agent.speed = controller.WalkingSpeed.value;
            if (controller.agent.remainingDistance >= controller.agent.stoppingDistance)
            {
                controller.playAnimation(AnimationType.walk, true);
            }
            else
            {
                // Random.Range with int bounds excludes the maximum, so with three points index is
                // 0, 1 or 2.
                index = Random.Range(0, controller.point.Length) % controller.point.Length;
                controller.agent.destination = controller.point[index].position;
            }
            // The scan runs every frame, whether or not a new patrol point was just picked.
            Scanning(controller);
        }

        private void Scanning(GController controller)
        {
            collider = Physics.OverlapSphere(controller.transform.position, controller.raduis.value, TargetLayer);
            if (collider.Length!=0)
            {
                controller.switchState(controller.state.runingAction);
            }
        }
    }
}
