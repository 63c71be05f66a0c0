/*
 * Fills the level select star display. It shows the total star count and sets each level's image
 * to the sprite for its saved star rating. Test mode first marks levels complete and gives them a
 * fixed star count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInfoSetting : MonoBehaviour
{
    public Text _collectedStar;
    public Image[] levelStarImage;

    public Sprite[] stars;

    public bool isTestMode;
    public int levelNumber;
    public int setStar;

    public bool resetData;
    // Start is called before the first frame update
    void Start()
    {
        if (isTestMode)
        {   UGameManager.GameManager._instance.levelComplete(levelNumber);
            // Gives setStar stars to levels 0 through levelNumber-1. For example, levelNumber 3
            // sets levels 0, 1 and 2.
            for (int i = 0; i <levelNumber; i++)
            {
                UGameManager.GameManager._instance.setStar(i,setStar);
            }
            _collectedStar.text = UGameManager.GameManager._instance.getTotleStars().ToString();
            
            for (int i = 0; i <UGameManager.GameManager._instance.getCompleteLevel() ; i++)
            {
                int starVal = UserData._instance.getStar(i.ToString());
                setLevels(i,starVal);
            }

            if (resetData)
            {
                PlayerPrefs.DeleteAll();
                
            }

            return;
        }
            
        _collectedStar.text = UGameManager.GameManager._instance.getTotleStars().ToString();
        // Outside test mode the first eight levels are always filled, so levelStarImage needs at
        // least eight entries.
        for (int i = 0; i <8 ; i++)
        {
            int starVal = UserData._instance.getStar(i.ToString());
            setLevels(i,starVal);
        }

       
        

    }


    /// <summary>
    /// The star count is used as an index into stars, so a 3-star level needs an entry at stars[3].
    /// </summary>
    void setLevels(int level, int star)
    {
        levelStarImage[level].sprite=stars[star];
    }
    
}
