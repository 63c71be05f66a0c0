/*
 * A GState that can be created from the asset menu and adds no members.
 */
using UnityEngine;

namespace GenaricAISystem {
    [CreateAssetMenu(fileName = "ActionContainer", menuName = "GenericAISystem/ActionContainer")]
    public class StateManager : GState {
	
    }
}
