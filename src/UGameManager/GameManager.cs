/*
 * Lazily created singleton that saves game progress as strings through UserData, keyed by a
 * GameState, a number or a name. The integer getters treat an empty stored string as 0 and
 * otherwise use int.Parse, so a non-numeric stored value throws. Level completion, star counts and
 * achievements are written through it, and getTotleStars reads back the per-level stars for every
 * completed level.
 */
using UnityEngine;
namespace UGameManager
{
    public class GameManager
    {
        private static GameManager gameManager;
        private GameManager() { }
        /// <summary>
        /// The instance is created on first access and the same one is returned afterwards; the
        /// private constructor keeps other code from creating more.
        /// </summary>
        public static GameManager _instance
        {
            get
            {
                if (gameManager == null)
                {
                    return gameManager = new GameManager();
                }
                else
                {
                    return gameManager;
                }
            }
        }
        public void levelComplete(int levelNumber)
        {
            Debug.Log("level number==>" + levelNumber);
            // The saved value only ever rises: with 4 stored, completing level 3 logs "Already
            // saved", while completing 4 or 5 is written.
            if (getCompleteLevel() <= levelNumber)
            {
                UserData._instance.setData(GameState.completedLevel, levelNumber.ToString());
            }else{
                Debug.Log("Already saved");
            }
        }
        public int getCurrentLevel()
        {
            string storedValue = UserData._instance.getData(GameState.currentLevel);
            storedValue = storedValue == "" ? "0" : storedValue;
            return int.Parse(storedValue);
        }
        public int getCompleteLevel()
        {
            string storedValue = UserData._instance.getData(GameState.completedLevel);
            storedValue = storedValue == "" ? "0" : storedValue;
            return int.Parse(storedValue);
        }
        public void setCurrentLevel(int level)
        {
            UserData._instance.setData(GameState.currentLevel, level.ToString());
        }

        public void setData(GameState gameState, string value)
        {
            UserData._instance.setData(gameState, value);
        }
        public int getIntData(GameState gameState)
        {
            string storedValue = UserData._instance.getData(gameState);
            storedValue = storedValue == "" ? "0" : storedValue;
            return int.Parse(storedValue);
        }
        public bool weaponeIsLocked(int weaponeNumber)
        {
            // A stored count of zero or less counts as locked.
            if (UserData._instance.getWeapone(weaponeNumber.ToString()) <= 0)
            {
                return true;
            }
            return false;
        }
        public void UnloackWeapone(int weaponeNumber, int number)
        {
            Debug.Log("Unlock");
            UserData._instance.setWeapone(weaponeNumber.ToString(), number);
        }
        public void DisableAds()
        {
            UserData._instance.setData(GameState.adsDisabled, "true");
        }
        public bool isAdsDisable()
        {
            // Only the exact string "true", as written by DisableAds, counts as disabled.
            if (UserData._instance.getData(GameState.adsDisabled) == "true")
            {
                return true;
            }
            return false;
        }
        public bool getUnLockItem(GameState gameState)
        {
            // Only the exact value "1" counts as unlocked.
            if (UserData._instance.getData(gameState) == "1")
            {
                return true;
            }
            return false;
        }
        public void setStar(int levelCompleteNumber, int collectedStar)
        {
            // This keeps the best star count per level; an equal count is written again.
            if (collectedStar >= UserData._instance.getStar(levelCompleteNumber.ToString()))
            {
                UserData._instance.setStar(levelCompleteNumber.ToString(), collectedStar);
            }
        }
        public int getTotleStars()
        {
            int totalStars = 0;
            // The loop sums keys "0" up to the completed level minus one, so a completed level of
            // 3 adds the stars for "0", "1" and "2"; getCompleteLevel is read again on each check.
            for (int i = 0; i < getCompleteLevel(); i++)
            {
                totalStars += UserData._instance.getStar(i.ToString());
            }
            return totalStars;
        }
        public void setTimeAchivement(int timeInSeccond)
        {
            // Integer division drops the remainder, so 125 seconds is stored as 2.
            int timeInMinute=timeInSeccond / 60;
            UserData._instance.setAchivement("timeAchivement", timeInMinute);
        }
        public void setCrashAchivement(int numberOfCrash)
        {
            UserData._instance.setAchivement("CrashAchivement", numberOfCrash);
        }
        public void setCompleteAcivement(int numberOfComplete)
        {
            UserData._instance.setAchivement("CompleteAchivement", numberOfComplete);
        }
        public int getAchivment(string name)
        {
            return UserData._instance.getAchivement(name);
        }
    }
}
