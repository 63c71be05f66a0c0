/*
 * Contract for objects that take damage as a float amount through Damage.
 */
using UnityEngine;
public interface IDamageHandler
{
    void Damage(float damagePoints);
}
