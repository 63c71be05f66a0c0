/*
 * Shooting-system step that replaces the shooter's weapon references with a new array, copied
 * one-for-one from this asset's configured missile objects.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Missile", menuName = "ShootingSystem/Missile")]
public class Missile : Systems
{
    [SerializeField]
    GameObject[] _Missile;
    public override void DO(ShootingSystem ss)
    {
        ss.weaponesRef = new GameObject[_Missile.Length];
        for(int i=0;i<_Missile.Length; i++)
        {
            ss.weaponesRef[i] = _Missile[i].gameObject;
        }
    }
}
