/*
 * Empty ScriptableObject type in HeliAI, declaring no fields or methods.
 */
namespace HeliAI
{
    using UnityEngine;

    public class DecisionState : ScriptableObject
    {
    }
}
