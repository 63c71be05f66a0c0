/*
 * Sets up the gameplay scene at start. It picks a level index and a player index, activates that
 * level and player, and places and turns the player at the level's spawn transform. It also points
 * the minimap at the player, types the level description into the UI and loads the level's enemy
 * quota into the static KillEnemy counter, which enemies decrement. Optionally it gives the spawn,
 * target and player to the cut-scene camera and enables it. Test mode takes both indices from
 * inspector fields instead of saved data.
 */
using DG.Tweening;
using UGameManager;
using UnityEngine;


public class GameController : MonoBehaviour
{
    public GameObject[] Levels;
    public UGameManager.PlayerController[] _player;

    public Transform[] PlayerPositions;
    /// <summary>
    /// Enemy count per level. It is indexed the same way as Levels, PlayerPositions and Targets, so
    /// level n needs an entry in each of them.
    /// </summary>
    public int[] totleKill;

    /// <summary>
    /// Count of enemies left in the running level. It is static so every EnemyController can
    /// decrement it without a reference to this object.
    /// </summary>
    public static int KillEnemy;

    public bool isTestMode;
    public int testLevelNumber;
    
    public AnimationCamera _Acame;

    public bool showCutSecene;
    public Transform[] Targets;
    public int playerIndex;
    public GameObject[] uiElement;
    
    public MapCanvasController mapCanvasController;

    // Start is called before the first frame update
    void Start()
    {
        if (isTestMode)
        {
            Levels[testLevelNumber].SetActive(true);
            GameManager._instance.setCurrentLevel(testLevelNumber);
            _player[playerIndex].gameObject.SetActive(true);
            var detail = UIController._instance.LevelDetails[testLevelNumber];
            UIController._instance.txtLvlInfo.DOText(detail, 3.0f).SetEase(Ease.Linear);
            _player[playerIndex].setPosition(PlayerPositions[testLevelNumber]);
            _player[playerIndex].SetRotation(PlayerPositions[testLevelNumber]);
            mapCanvasController.playerTransform = _player[playerIndex].transform;
            if (showCutSecene)
            {
                _Acame.SetPlayerPosition(PlayerPositions[testLevelNumber]);
                _Acame.SetTarget((Targets[testLevelNumber]));
                _Acame.SetPlayer(_player[playerIndex]);
                _Acame.gameObject.SetActive(true);
            
            }
            
            foreach (var element in uiElement)
            {
                element.SetActive(true);
                
            }

            KillEnemy = totleKill[testLevelNumber];
            UIController._instance.remainingEnemy.text = KillEnemy.ToString();
            // Once test setup is done every PlayerPrefs key is deleted, and the return skips the
            // saved-data path below.
            PlayerPrefs.DeleteAll();
            return;
        }
        
        Coins._instance.UpdateCoin();
        
        int selectedLevel = GameManager._instance.getCurrentLevel();
        // The saved selected item is used directly as an index into _player, so every item id the
        // inventory can save needs a matching player entry.
        int selectedCarId = GameManager._instance.getIntData(GameState.selectedItem);
       

        
        
        Debug.Log("car selected is==> "+selectedCarId);
        
        var detailt = UIController._instance.LevelDetails[selectedLevel];
        UIController._instance.txtLvlInfo.DOText(detailt, 3.0f).SetEase(Ease.Linear);

        _player[selectedCarId].setPosition(PlayerPositions[selectedLevel]);
        _player[selectedCarId].SetRotation(PlayerPositions[selectedLevel]);
        _player[selectedCarId].gameObject.SetActive(true);
        Levels[selectedLevel].SetActive(true);
        mapCanvasController.playerTransform = _player[selectedCarId].transform;
        KillEnemy = totleKill[selectedLevel];
        UIController._instance.remainingEnemy.text = KillEnemy.ToString();
        if (showCutSecene)
        {
            _Acame.SetPlayerPosition(PlayerPositions[selectedLevel]);
            _Acame.SetTarget(Targets[selectedLevel]);
            _Acame.SetPlayer(_player[selectedCarId]);
            _Acame.gameObject.SetActive(true);
            
        }
        
        
        

    }
}
