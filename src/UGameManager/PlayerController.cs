/*
 * Reacts to the player touching tagged objects. A "Finish" trigger freezes the body, plays a coin
 * sound and raises the level-complete event. A "tgGameOver" trigger or collision freezes the body
 * and raises level fail. A "tgPar" trigger notifies the UI and runs hideCheckPoint, which holds
 * the player still for half a second, shows a passenger chosen by the stored current level, then
 * releases the body and hides the checkpoint. Physics is paused by making the Rigidbody kinematic.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UGameManager
{
    public class PlayerController : MonoBehaviour
    {
        public GameObject[] Driver;
        public GameObject[] Passengers;
        public LayerMask toHit;
        public FloatReference PlayerHealth;
        public GameObject exploisionFX;
        public HeathController _healthController;
        public AudioClip HitSound;
        public AudioClip DeathSound;
        public AudioSource _audioSource;
        public bool isAlive;
        public GameObject HitPnl;
        public EnemyList enemyList;
        public int star;
        public bool testSelection;
        public int testIndex;
        public GameObject object1;
        public GameObject object2;
        public int distance;
        public Text height;

        private void Start()
        {
            // In test mode the driver at testIndex is switched on, so that index must lie within
            // Driver.
            if (testSelection)
            {
                Driver[testIndex].SetActive(true);
            }
        }

        public void setPosition(Transform transform)
        {
            this.transform.position = transform.position;
        }

        public void SetRotation(Transform transform)
        {
            // The source's world rotation is applied as this object's local rotation, which
            // matches in world space only when the parent is unrotated or absent.
            this.transform.localRotation = transform.rotation;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Finish"))
            {
                GetComponent<Rigidbody>().isKinematic = true;
                SoundManager._instance.PlayCoinSound();
                GameEvents.Do(this, GameState.levelComplete);
            }
            if (other.CompareTag("tgPar"))
            {
                UIController._instance.OnSceneChange();
                StartCoroutine(hideCheckPoint(other.gameObject));
            }
            if (other.CompareTag("tgGameOver"))
            {
                GetComponent<Rigidbody>().isKinematic = true;
                GameEvents.Do(this, GameState.levelFail);
                // Unlike the collision case below, a trigger hit also deactivates the player.
                gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// The parameter is the checkpoint's object and hides the component's own gameObject
        /// property, so the last line deactivates the checkpoint, not the player.
        /// </summary>
        IEnumerator hideCheckPoint(GameObject gameObject)
        {
            Debug.Log(GameManager._instance.getCurrentLevel());
            GetComponent<Rigidbody>().isKinematic = true;
            yield return new WaitForSeconds(.5f);
            // Level 0 shows passenger 0, levels 2, 3, 4 and 7 show passenger 1, levels 1, 5 and 6
            // show passenger 2, and any other level shows none.
            if (GameManager._instance.getCurrentLevel() == 0)
            {
                Passengers[0].gameObject.SetActive(true);
            }
            if (GameManager._instance.getCurrentLevel() == 2 || GameManager._instance.getCurrentLevel() == 3 || GameManager._instance.getCurrentLevel() == 4 || GameManager._instance.getCurrentLevel() == 7)
            {
                Passengers[1].gameObject.SetActive(true);
            }
            if (GameManager._instance.getCurrentLevel() == 1 || GameManager._instance.getCurrentLevel() == 6 || GameManager._instance.getCurrentLevel() == 5)
            {
                Passengers[2].gameObject.SetActive(true);
            }
            // Physics is switched back on only after the passenger has been activated.
            GetComponent<Rigidbody>().isKinematic = false;
            gameObject.SetActive(false);
        }
        private void OnCollisionEnter(Collision other)
        {
            if (other.collider.CompareTag("tgGameOver"))
            {
                GetComponent<Rigidbody>().isKinematic = true;
                // The player object stays active here, unlike the trigger case.
                GameEvents.Do(this, GameState.levelFail);
            }
        }
    }
}
