/*
 * Global-namespace animation contract whose play method takes UGameManager.AnimationType and a
 * bool.
 */
using UnityEngine;
public interface IAnimation {
	void setAnimationController();
	void playAnimation(UGameManager.AnimationType Type, bool isPlay);
}
