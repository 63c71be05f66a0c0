/*
 * Keeps player progress in PlayerPrefs through a lazily created singleton with a private
 * constructor, so values survive between sessions.
 */
using UnityEngine;

public class UserData
{
  static UserData userData;
  private UserData()
  {
  }

  public static UserData _instance
  {
    get
    {
      if (userData == null)
      {
        return userData = new UserData();
      }

      return userData;
    }
  }
  
  public void setData(GameState gameState, string value)
  {
    PlayerPrefs.SetString(gameState.ToString(), value);
  }

  public string getData(GameState gameState)
  {
    return PlayerPrefs.GetString(gameState.ToString());
  }

  public void setWeapone(string weaponeNumber, int isLock)
  {
    PlayerPrefs.SetInt(weaponeNumber, isLock);
  }

  public int getWeapone(string  weaponeNumber)
  {
    return PlayerPrefs.GetInt(weaponeNumber);
  }

  /// <summary>
  /// Writes into the same PlayerPrefs key space as setWeapone and setAchivement, so one string used
  /// by two of them names one shared value.
  /// </summary>
  public void setStar(string levelNumber, int starNumber)
  {
    PlayerPrefs.SetInt(levelNumber, starNumber);
  }
  public int getStar(string levelNumber)
  {
    return PlayerPrefs.GetInt(levelNumber);
  }

  /// <summary>
  /// Adds to the stored total rather than overwriting it; a missing key reads as 0, so adding 5
  /// then 3 leaves 8.
  /// </summary>
  public void setAchivement(string achivementName,int score)
  {
    int total =getAchivement(achivementName);
    total = total + score;
    PlayerPrefs.SetInt(achivementName, total);
  }

  public int getAchivement(string AchivementName)
  {
    return PlayerPrefs.GetInt(AchivementName);
  }

}
