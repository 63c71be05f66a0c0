/*
 * Handles one enemy's damage, death and animation. Damage subtracts points through the health bar;
 * a surviving hit plays the hit animation and sound, while a killing hit switches to the dead
 * state, stops the NavMeshAgent, disables the collider, decrements the shared
 * GameController.KillEnemy counter and raises levelComplete when that counter reaches zero.
 * playAnimation sends an AnimationType either to an Animator bool or to a legacy Animation
 * crossfade, depending on animationType, which Start reads through setAnimationController.
 * Touching a trigger tagged "gameover" raises levelFail.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UGameManager;
using UnityEngine;
using UnityEngine.AI;

public class EnemyController : MonoBehaviour, IAnimation,IDamageHandler
{
	public AudioClip zombieHit;
	public AudioClip zombieAttack;
	public AudioClip zombieDead;
	public HeathController _healthController;
	public enum EnemyAnimationType
   {
	   Legacy,
	   Humanoid
   }

   public EnemyAnimationType animationType;
   
   private Animator _animator;
   private Animation _animation;
   
   /// <summary>
   /// Sets the Animator's "isDead" bool, and _animator is only assigned in Humanoid mode. If this
   /// object is tagged "gameover" it raises levelFail, and it raises levelComplete once the counter
   /// reaches zero.
   /// </summary>
   public void DeathAnimation()
   {
	   
	   Debug.Log("Death Animation");
	   GameController.KillEnemy -= 1;
	   Debug.Log("Remaining Enemy EC==>>"+GameController.KillEnemy);
	   _animator.SetBool("isDead",true);
	  
	   if (GetComponent<Collider>())
	   {
		   GetComponent<Collider>().enabled = false;
	   }

	   if (this.gameObject.CompareTag("gameover"))
	   {
		   Debug.Log("GameOver");
		   GameEvents.Do(this,GameState.levelFail);

	   }
	   if (GameController.KillEnemy==0)
	   {
		   GameEvents.Do(this,GameState.levelComplete);

	   }

   }
   

   /// <summary>
   /// Only the component that matches animationType is fetched; the other field stays null.
   /// </summary>
   public void setAnimationController()
   {
	   if (animationType == EnemyAnimationType.Humanoid)
	   {
		   _animator = GetComponent<Animator>();

	   }
	   if (animationType == EnemyAnimationType.Legacy)
	   {
		   _animation = GetComponent<Animation>();
		   
	   }
   }
   public bool isDead;
   void Start()
   {
	   setAnimationController();
	   _audioSource = GetComponent<AudioSource>();
	   
   }

   private void OnTriggerEnter(Collider other)
   {
	   
		
	   Debug.Log("Collide");
	   if (other.CompareTag("gameover"))
	   {
		   other.enabled = false;
		   GameEvents.Do(this,GameState.levelFail);

	   }
	  
   }


   
  
   public AudioSource _audioSource;
   
   
   
  
   
   /// <summary>
   /// In Humanoid mode the enum name is used as the Animator parameter, so AnimationType.hit sets
   /// the bool "hit". In Legacy mode isPlay is ignored and the clip with that name is crossfaded.
   /// </summary>
   public void playAnimation(AnimationType type, bool isPlay)
   {
	   if (animationType == EnemyAnimationType.Humanoid)
	   {
		   // Dying first clears run, walk and hit, so no earlier state bool stays set alongside
		   // "dead".
		   if (type == AnimationType.dead)
		   {
			   _animator.SetBool(AnimationType.run.ToString(), false);
			   _animator.SetBool(AnimationType.walk.ToString(), false);
			   _animator.SetBool(AnimationType.hit.ToString(), false);
		   }
		   _animator.SetBool(type.ToString(),isPlay);

	   }

	   if (animationType == EnemyAnimationType.Legacy)
	   {
		   Debug.Log(type.ToString());
		   _animation.CrossFade(type.ToString());
		   
	   }   
   }
   public void Damage(float damagePoints)
   {

	   if (_healthController.reduceHealth(damagePoints))
	   {
		   playAnimation(AnimationType.dead,true);
		   Debug.Log("zombie mar gai");
		   isDead = true;
		   // The death animation and the zombieDead clip played below get 3 seconds before
		   // DisableAnimator switches off the Animator and the AudioSource.
		   StartCoroutine(DisableAnimator());
		   
		 GetComponent<NavMeshAgent>().isStopped = true;
		 Debug.Log("before to Kill====>"+GameController.KillEnemy);
		 GetComponent<Collider>().enabled=false;
		 GameController.KillEnemy--;
		 Debug.Log("after to Kill====>"+GameController.KillEnemy);
		 _audioSource.PlayOneShot(zombieDead);
		 if (GameController.KillEnemy==0)
		 {
			 GameEvents.Do(this, GameState.levelComplete);
			 return;
		 }
		   
	   }
	   else
	   {
		   playAnimation(AnimationType.hit,true);
		   _audioSource.PlayOneShot(zombieHit, 1.0f);

	   }
   }


   IEnumerator DisableAnimator()
   {
	   yield return new WaitForSeconds(3.0f);
	   if (_animator)
	   {
		   _animator.enabled = false;

	   }
	   _audioSource.enabled = false;

   }
}
