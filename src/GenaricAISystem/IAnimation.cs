/*
 * Defines seven animation kinds and a contract for setting up an animation controller and
 * switching one kind on or off.
 */
using UnityEngine;

namespace GenaricAISystem {
	public enum AnimationType {
		walk,
		run,
		crwal,
		hit,
		attack,
		dead,
		idle
	}
	public interface IAnimation {
		void setAnimationController();
		void playAnimation(AnimationType Type, bool isPlay);
	}
}
