/*
 * Base for per-frame behaviours a State runs against a HeliAI.
 */
namespace HeliAI
{
    using UnityEngine;

    public abstract class Action : ScriptableObject
    {
        public abstract void DO(HeliAI aI);
    }
}
