using UnityEngine;

/// <summary>
/// One system of the ShootingSystem; DO is called every frame with the owning ShootingSystem.
/// </summary>
public abstract class Systems : ScriptableObject
{
    public abstract void DO(ShootingSystem ss);
}
