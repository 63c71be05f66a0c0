/*
 * Running action: it chases at run speed toward the agent's current destination and hands control
 * back to the walking action once the agent is within stopping distance.
 */
using UnityEngine;
using UnityEngine.AI;
namespace GenaricAISystem
{
    [CreateAssetMenu(fileName = "Running", menuName = "GenericAISystem/Running")]
    public class Runing : GAction
    {
        public override void DO(GController controller)
        {
            Run(controller);
        }

        int index = 0;
        void Run(GController controller)
        {
            // This action never sets a destination, so it follows whatever point the agent already
            // has.
            if (controller.agent.remainingDistance >= controller.agent.stoppingDistance)
            {
                controller.agent.speed = controller.runSpeed.value;
                controller.playAnimation(AnimationType.run, true);
            }
            else
            {

                controller.switchState(controller.state.walkingAction);
            }
        }

    }
}
