/*
 * Contract of seven parameterless methods: one sets up animation, six trigger specific animations.
 */
using UnityEngine;
public interface IZombieBehaviour
{
	void InitializeAnimation();
	void walkAnimation();
	void runAnimation();
	void hitAnimation();
	void attackAnimation();
	void crowlingAnimation();
	void DeathAnimation();
}
