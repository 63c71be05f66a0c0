/*
 * Scans a sphere around the shooter's origin for colliders on the target layer and tags each by
 * whether it lies inside the view cone. Targets inside the angle become "locked" and are handed to
 * the enemy holder. Targets outside it go back to "Enemy" and are released.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Raidar", menuName = "ShootingSystem/Raidar")]
public class Raidar : Systems
{
    public LayerMask TargetLayer;
    Collider[] colliders;

    [SerializeField]
    DebugConsole debug;

    [SerializeField]
    FloatReference viewAngle;

    public override void DO(ShootingSystem ss)
    {
        Scanning(ss);
    }
    void Scanning(ShootingSystem ss)
    {
        colliders = Physics.OverlapSphere(ss.Origion.position, ss.raduis.value, TargetLayer);
        if (colliders.Length != 0)
        {
            for (int i = 0; i < colliders.Length; i++)
            {
                Vector3 directionToTarget = (colliders[i].transform.position - ss.gameObject.transform.position).normalized;
                // viewAngle is measured from the forward direction, so it works as a half-angle: a
                // value of 30 covers a 60-degree cone.
                if (Vector3.Angle(ss.gameObject.transform.forward, directionToTarget) < viewAngle.value)
                {
                    // The tag check makes each change happen only once, so holdEnemy and
                    // releaseEnemy are not called again on every scan.
                    if (!colliders[i].CompareTag("locked"))
                    {
                        colliders[i].tag = "locked";
                        EnemyHolder._Instance.holdEnemy(colliders[i].GetComponent<WarMachine>());
                        debug.ShowLog("Raidar",colliders[i].tag);
                    }
                }
                else
                {
                    if (!colliders[i].CompareTag("Enemy"))
                    {
                        colliders[i].tag = "Enemy";
                        debug.ShowLog("Raidar", colliders[i].tag);
                        EnemyHolder._Instance.releaseEnemy(colliders[i].GetComponent<WarMachine>());
                    }
                }
            }
        }
    }
}
