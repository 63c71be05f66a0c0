namespace HeliAI
{
    using UnityEngine;

    [CreateAssetMenu(menuName = "State")]
    public class State : ScriptableObject
    {
        public Action[] actions;

        //Public functions to reference the fuction of scriptable object
        public void UpdateState(HeliAI aI)
        {
            this.DoAction(aI);
        }

        //Time to do some types of actions
        private void DoAction(HeliAI aI)
        {
            // Actions run in array order, so each later action starts from where the earlier ones
            // moved the helicopter.
            for (int i = 0; i < this.actions.Length; i++)
            {
                this.actions[i].DO(aI);
            }
        }
    }
}
