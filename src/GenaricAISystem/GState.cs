/*
 * Asset pairing the walking and running actions an enemy switches between.
 */
using UnityEngine;
namespace GenaricAISystem {
    public abstract class GState : ScriptableObject
    {
        public GAction walkingAction;
        public GAction runingAction;
    }
}
