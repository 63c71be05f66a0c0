/*
 * Plays a short camera cutscene when the scene starts. Start places the camera above Target and
 * launches CutSceneCamera, which swoops toward a point beside Target while hiding the UI, then
 * chains into StartRotation, which glides the camera toward playerTran. Both coroutines count down
 * the shared waitTime field, so the two phases run back to back. When the second phase ends, the
 * player object and the UI are switched on and this camera object disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UGameManager
{
    public class AnimationCamera : MonoBehaviour
    {
        [SerializeField]
        private Transform Target;
        [SerializeField]
        private Transform playerTran;
        [SerializeField]
        private float Speed = 10f;
        [SerializeField]
        private float closerDistance = 10f;
        [SerializeField]
        private float height = 5f;
        /// <summary>
        /// This is the live countdown for both phases and is overwritten at runtime, so its
        /// Inspector value only sets the length of the first phase.
        /// </summary>
        [SerializeField]
        private float waitTime = 10.0f;
        public bool StartWork;
        [SerializeField]
        private float RotationSpeed;
        private WaitForSeconds timeOfco;
        [SerializeField]
        private PlayerController _player;
        [SerializeField]
        private GameObject[] uiElements;

        // Start is called before the first frame update
        void Start()
        {
            StartWork = false;
            // The camera starts 20 units above Target and 10 units along +z; for a Target x of 10,
            // its x is 10 + 10 / 20 = 10.5.
            transform.position = new Vector3(Target.position.x + Target.position.x / (Target.transform.position.x + 10), Target.transform.position.y + 20, Target.transform.position.z + 10);
            transform.LookAt(Target);
            StartCoroutine(CutSceneCamera());
        }

        void FixedUpdate()
        {
            if (!StartWork)
            {
                return;
            }

            if (Target == null)
            {
                return;
            }
        }

        public void SetTarget(Transform _target)
        {
            Target = _target;
        }

        public void SetPlayer(PlayerController _vehicle)
        {
            _player = _vehicle;
        }

        public void SetPlayerPosition(Transform _playerPosition)
        {
            playerTran = _playerPosition;
        }

        IEnumerator CutSceneCamera()
        {
            Debug.Log("start");
            while (waitTime > 0f)
            {
                // With waitTime 10 and Speed 10, the loop ends after roughly one second of
                // accumulated frame time.
                waitTime -= Time.deltaTime * Speed;
                transform.LookAt(Target);

                var currentHeight = transform.position.y;
                var wantedHeight = Target.transform.position.y + height;

                // Mathf.Lerp clamps t to 1, so with Speed 10 the height goes straight to
                // wantedHeight, which becomes the y of the Lerp target below.
                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, Time.deltaTime + Speed * 2);

                transform.position = Vector3.Lerp(
                transform.position,
                new Vector3(Target.transform.position.x + 10f, currentHeight, Target.transform.position.z - 10f),
                Time.deltaTime * Speed);

                yield return new WaitForSeconds(0.005f);

                // This runs on every iteration, keeping the UI hidden for the whole first phase.
                foreach (var item in uiElements)
                {
                    item.SetActive(false);
                }
            }
            // Resetting the shared countdown makes the second phase last about 0.3 seconds at
            // Speed 10.
            waitTime = 3f;
            StartCoroutine(StartRotation());

        }

        IEnumerator StartRotation()
        {
            while (waitTime > 0f)
            {
                waitTime -= Time.deltaTime * Speed;
                transform.LookAt(Target);

                transform.position = Vector3.MoveTowards(transform.position, playerTran.position, Time.deltaTime * RotationSpeed);

                // Yielding a plain value resumes the coroutine on the next frame, so this waits
                // one frame, not half a second.
                yield return 0.5f;
            }
            _player.gameObject.SetActive(true);
            foreach (var item in uiElements)
            {
                item.SetActive(true);
            }
            gameObject.SetActive(false);
        }

    }

}
