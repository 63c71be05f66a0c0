/*
 * Base asset for one enemy behaviour, which a controller runs once per frame.
 */
using UnityEngine;
namespace GenaricAISystem
{ 
    public abstract class GAction : ScriptableObject
{
    public abstract void DO(GController controller);
}
}
