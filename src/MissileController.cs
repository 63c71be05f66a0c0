/*
 * Moves a missile forward every physics step. It flies straight until its chase delay runs out,
 * then turns toward its target each step. Enabling it starts a self-destruct timer that
 * deactivates it. Hitting an object tagged "locked" spawns an explosion, deactivates and untags
 * that object, lowers the shared kill counter, and raises level-complete at zero. Disabling clears
 * the target and stops the timer, so the object can be enabled again for another launch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
public class MissileController : MonoBehaviour
{
    Rigidbody _rig;
    [SerializeField]
    FloatReference Speed;
    [SerializeField]
    FloatReference damage;
    [SerializeField]
    public GameObject expolisionFX;
    public GameObject target;

    CapsuleCollider _Capsule;

    [SerializeField]
    FloatReference waitTime;

    [SerializeField]
    FloatReference selfDistruction;

    WaitForSeconds _WaitForSeconds;

    Vector3 positionVector;

    [SerializeField]
    DebugConsole debug;
    private void Start()
    {
        _rig = GetComponent<Rigidbody>();
        _Capsule = GetComponent<CapsuleCollider>();
        // Kinematic, so the rigidbody ignores forces and the missile moves only through Translate.
        _rig.isKinematic = true;
        positionVector = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
    private void OnDisable()
    {
        target = null;
        StopAllCoroutines();
    }
    float waitForChase;
    private void FixedUpdate()
    {
       
        if (target == null||waitForChase>0)
        {    
            transform.Translate(Vector3.forward* Time.deltaTime*Speed.value);
            // The delay drains at half speed, so a waitTime of 1 gives about 2 seconds of straight
            // flight before chasing.
            waitForChase -= Time.deltaTime * 0.5f;
        }
        else
        {
            transform.LookAt(target.transform);
            transform.Translate(Vector3.forward * Time.deltaTime * Speed.value);
        }
        
    }

    void OnTriggerEnter(Collider other)
    {
        
        if (other.CompareTag("locked"))
        {
            Instantiate(expolisionFX, transform.position, Quaternion.identity);
            other.gameObject.SetActive(false);
            // Retagging takes the object out of the "locked" set, so the radar and other missiles
            // no longer treat it as locked.
            other.gameObject.tag = "Untagged";
            other.gameObject.GetComponent<MapMarker>().isActive = false;
            GameController.KillEnemy--;
            SoundManager._instance.blastSoundEffect();

            if (GameController.KillEnemy <= 0) {
                GameEvents.Do(this, GameState.levelComplete);
            }
            StopAllCoroutines();
            gameObject.SetActive(false);
        }
     }
    public IEnumerator  startSelfDistruction()
    {
        debug.ShowLog(this,"co-start");
        yield return _WaitForSeconds;
        debug.ShowLog(this, "Missile_hide");
        target = null;
        gameObject.SetActive(false);
    }
    private void OnEnable()
    {
        // Rebuilt on each enable, so the current selfDistruction value applies to each launch.
        _WaitForSeconds= new WaitForSeconds(selfDistruction.value);
        StartCoroutine("startSelfDistruction");
        waitForChase = waitTime.value;
    }
    public void SetPosition(Vector3 pos)
    {
        transform.position = pos;
    }
    public void setTarget(GameObject enemy)
    {
        target = enemy;
    }
}
