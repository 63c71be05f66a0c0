using UnityEngine;

/// <summary>
/// Runs the vehicle's systems every frame and fires the loaded missiles at locked enemies.
/// </summary>
public class ShootingSystem : MonoBehaviour
{
    public Systems[] systems;
    public Transform Origion;
    public FloatReference raduis;
    [HideInInspector]
    public GameObject[] weaponesRef;
    private int nextWeapone;

    void Update()
    {
        for (int i = 0; i < systems.Length; i++)
        {
            systems[i].DO(this);
        }
    }

    /// <summary>
    /// Sends the next missile at the oldest locked enemy; with nothing locked it does nothing.
    /// </summary>
    public void btnFire()
    {
        IEnemy enemy = EnemyHolder._Instance.GetEnemy();
        if (enemy == null)
        {
            return;
        }
        GameObject missile = Instantiate(weaponesRef[nextWeapone]);
        nextWeapone = (nextWeapone + 1) % weaponesRef.Length;
        missile.transform.rotation = Origion.rotation;
        MissileController controller = missile.GetComponent<MissileController>();
        controller.SetPosition(Origion.position);
        controller.setTarget(((Component)enemy).gameObject);
    }
}
