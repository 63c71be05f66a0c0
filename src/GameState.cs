/*
 * Declares seventeen named game-state constants, numbered from zero in the order listed.
 */
using UnityEngine;
public enum GameState {
    levelComplete,
	levelFail,
	completedLevel,
	currentLevel,
	enemyDead,
	weaponeNumber,
	sceneNumber,
	coin,
	adsDisabled,
	unlockItem_1,
	unlockItem_2,
	hideBox,
	selectedItem,
	achivementNumber,
	driverNumber,
	unlockAll,
	unlockCart
}
