/*
 * Drives one navmesh enemy by running its current action asset every frame until it dies. Start
 * fills the agent, the animation component that matches animationType, and the audio source, so
 * these are unset before Start runs. Actions read speeds, radius and patrol points from here, play
 * animations through playAnimation and pass control to another action through switchState. Damage
 * stops this loop: it sets isDead, halts the agent and turns off the collider, then disables the
 * animator and audio three seconds later.
 */
using UnityEngine;
using UnityEngine.AI;

namespace GenaricAISystem
{
    [RequireComponent(typeof(NavMeshAgent))]
    [RequireComponent(typeof(CapsuleCollider))]
    [RequireComponent(typeof(Rigidbody))]
    public class GController : MonoBehaviour
    {
        public FloatReference WalkingSpeed;
        public FloatReference runSpeed;
        public FloatReference raduis;
        /// <summary>
        /// Supplies the walking and running actions that each action hands control to.
        /// </summary>
        public GState state;
        [SerializeField] public GAction _Action;
        public NavMeshAgent agent { get; private set; }
        [SerializeField] public EnemyAnimationType animationType;
        private Animator _animator;
        private Animation _animation;
        public bool isDead;
        /// <summary>
        /// Patrol destinations that the walking action picks from at random.
        /// </summary>
        public Transform[] point = null;
        public AudioSource _audioSource;
        public enum EnemyAnimationType
        {
            Legacy,Humanoid
        }
        public void DeathAnimation()
        {
            Debug.Log("Death Animation");
            _animator.SetBool("isDead", true);
            if (GetComponent<Collider>())
            {
                GetComponent<Collider>().enabled = false;
            }
            if (this.gameObject.CompareTag("gameover"))
            {
                Debug.Log("GameOver");
            }
        }
        /// <summary>
        /// Only one of _animator and _animation is fetched, matching animationType, and the other
        /// stays null.
        /// </summary>
        public void setAnimationController()
        {
            if (animationType == EnemyAnimationType.Humanoid)
            {
                _animator = GetComponent<Animator>();
            }
            else if (animationType == EnemyAnimationType.Legacy)
            {
                _animation = GetComponent<Animation>();
            }
        }
        private void Start()
        {
            agent = GetComponent<NavMeshAgent>();
            setAnimationController();
            _audioSource = GetComponent<AudioSource>();
        }
        // Update is called once per frame
        void Update()
        {
            // A dead enemy runs no action, so nothing plays over its death animation.
            if (!isDead)
            {
                _Action.DO(this);
            }
        }
        private void OnTriggerEnter(Collider other)
        {
        }
        /// <summary>
        /// In Humanoid mode each AnimationType name is used as an Animator bool parameter. In
        /// Legacy mode it is used as a clip name for CrossFade, and isPlay is not read.
        /// </summary>
        public void playAnimation(AnimationType type, bool isPlay)
        {
            if (animationType == EnemyAnimationType.Humanoid)
            {

                // Death first clears the run, walk and hit bools, so the dead bool is the only one
                // left set.
                if (type == AnimationType.dead)
                {
                    _animator.SetBool(AnimationType.run.ToString(), false);
                    _animator.SetBool(AnimationType.walk.ToString(), false);
                    _animator.SetBool(AnimationType.hit.ToString(), false);
                }
                _animator.SetBool(type.ToString(), isPlay);
            }
            else if (animationType == EnemyAnimationType.Legacy)
            {
                _animation.CrossFade(type.ToString());
            }
        }

        /// <summary>
        /// Marks the enemy dead on the first call, and setting isDead makes Update stop running
        /// actions.
        /// </summary>
        public void Damage(float damagePoints)
        {
            playAnimation(AnimationType.dead, true);
            isDead = true;
            // The coroutine goes on after this method returns, and the animator and audio are
            // turned off only after its three-second wait.
            StartCoroutine(DisableAnimator());
            GetComponent<NavMeshAgent>().isStopped = true;
            GetComponent<Collider>().enabled = false;
        }

        System.Collections.IEnumerator DisableAnimator()
        {
            yield return new WaitForSeconds(3);
            if (_animator)
            {
                _animator.enabled = false;
            }
            _audioSource.enabled = false;
        }

        /// <summary>
        /// The new action starts running on the next Update.
        /// </summary>
        public void switchState(GAction nextAction)
        {
            if (_Action != nextAction)
            {
                _Action = nextAction;
            }
        }
    }
}
