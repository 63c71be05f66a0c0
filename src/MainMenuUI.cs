/*
 * Runs the main menu. On start it refreshes coins, resets the time scale, enables a button for
 * each completed level, shows the banner ad and starts the button animations. Button handlers play
 * a click sound and slide or scale panels with DOTween. Choosing a level stores it in GameManager,
 * then either switches to the GamePlay scene at once or opens an info box and leaves the switch to
 * StartMission. Test mode seeds completed levels and coins, can unlock everything and turn off
 * ads, and can wipe all PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using GameAnalyticsSDK;
using UGameManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = System.Object;

public class MainMenuUI : MonoBehaviour
{
    public GameObject[] mainMenuBtn;
    
    public GameObject[] AdsBtn;
    public GameObject levelList;
    public GameObject rootLevels;

    public bool showBox;
    public GameObject levelInfoBox;
    public Text _text;
    public String[] levelInfo;



    public bool isTestMode;

    public bool restetData;
    public int unlockLevels;
    
    
    
    
    public Text txtCoin;
    public int testCoin;

    public GameObject[] btnForAnimation;

    public bool UnLockEveryThing;
    public GameObject pnlUnlockAll;

    public AdmobBanner admobBanner;
    // Start is called before the first frame update
    void Start()
    {
        if (isTestMode)
        {
            
            UGameManager.GameManager._instance.levelComplete(unlockLevels);
            UGameManager.GameManager._instance.setData(GameState.coin, testCoin.ToString());
            if (UnLockEveryThing)
            {
                UGameManager.GameManager._instance.setData(GameState.unlockAll,"1");
                UGameManager.GameManager._instance.setData(GameState.unlockCart,"1");
                UGameManager.GameManager._instance.levelComplete(7);
                UGameManager.GameManager._instance.DisableAds();
                ConsoliGSSUtills.removeAds();

            }
            
            if (restetData)
            {
                PlayerPrefs.DeleteAll();
                
            }
            
        }
        Coins._instance.UpdateCoin();
        
        // Restores normal time flow; the tweens and the WaitForSeconds calls in startAnimation run
        // on scaled time and would not advance at a scale of zero.
        Time.timeScale = 1.0f;
        int value =  UGameManager.GameManager._instance.getCompleteLevel();
        unlocklevel(value);
        Debug.Log(UGameManager.GameManager._instance.getIntData(GameState.unlockAll)==1);
        // The ad calls are wrapped so that an exception from the ad layer is only logged and the
        // rest of Start still runs.
        try
        {
            ConsoliGSSUtills.showBanner();
            if (admobBanner)
            {
                admobBanner.hidebanner();
            }

        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }

        AnimateButtons(btnForAnimation);
        StartCoroutine(startAnimation());
        GameAnalytics.Initialize();
    }

    /// <summary>
    /// Child 0 of rootLevels is skipped. With 3 completed levels, the buttons at children 1, 2 and
    /// 3 are enabled.
    /// </summary>
    private void unlocklevel(int number)
    {
        for (int i = 0; i < number; i++)
        {
            rootLevels.transform.GetChild(1+i).GetComponent<Button>().interactable = true;
        }
    }

    public void OpenPnl(GameObject openMe)
    {
        try
        {
            SoundManager._instance.ClickSound();

        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
       
       OpenAnimation(openMe);
    }

    public void ClosePnl(GameObject closeMe)
    {
        SoundManager._instance.ClickSound();
        CloseAnimation(closeMe);
       
        
 

    }

    void OpenAnimation(GameObject pnl)
    {
        pnl.transform.DOScale(1.0f, 0.5f).SetEase(Ease.OutBack);

    }

    void CloseAnimation(GameObject pnl)
    {
        pnl.transform.DOScale(0, 0.5f).SetEase(Ease.Linear);
    }

    IEnumerator startAnimation()
    {
        yield return new WaitForSeconds(0.5f);
        float sh = Screen.height;
        
        foreach (var  btn in mainMenuBtn)
        {
            
            // sh shrinks by a third per button, and each button's target Y is Screen.height minus
            // sh. On a 900-pixel screen sh goes 600, 400 and about 267, so buttons land at Y 300,
            // 500 and about 633, one per second.
            sh -= (sh/3);
            Debug.Log(sh);
            btn.transform.DOMoveY((Screen.height-sh),0.5f,false).SetEase(Ease.OutBack);
            yield return new WaitForSeconds(1.0f);
        }

        foreach (var btn in AdsBtn)
        {
            // Ad buttons slide in to 100 pixels left of the screen's right edge, one per second.
            btn.transform.DOMoveX((Screen.width-100),0.5f,false).SetEase(Ease.OutBack);
            yield return new WaitForSeconds(1.0f);
        }
    }

    public void btnPlay()
    {
       SoundManager._instance.ClickSound();
        
            // Centres the level list horizontally. backLevel sends it to twice the screen width,
            // off the right side.
            levelList.transform.DOMoveX(Screen.width/2, 0.5f, false).SetEase(Ease.OutBack);
    }

    public void backLevel()
    {
        SoundManager._instance.ClickSound();
            levelList.transform.DOMoveX(Screen.width*2, 0.5f, false).SetEase(Ease.OutBack);
    }

    public void btnOpenUrl(string url)
    {
        Application.OpenURL(url);
        SoundManager._instance.ClickSound();
    }

   

    

    public void levelSelection(int lvlNumber)
    {
        SoundManager._instance.ClickSound();
        
        // The level is stored first, because openInfoBox reads it back from GameManager to choose
        // its text.
        UGameManager.GameManager._instance.setCurrentLevel(lvlNumber);
        // With the info box, this method does not switch scene or show the ad; StartMission does
        // the switch.
        if (showBox)
        {
            StartCoroutine(openInfoBox());
            return;
        }
        
        SceneStateMachine.SwitchScene("GamePlay");
        
        try
        {
            ConsoliGSSUtills.showAd(1);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    IEnumerator openInfoBox()
    {
        
        OpenAnimation(levelInfoBox);
        // Clears the text and waits 0.5 s, the length of the panel's open tween, then types the
        // level description over 5 seconds.
        _text.text = string.Empty;
        yield return new WaitForSeconds(0.5f);
        _text.DOText(levelInfo[UGameManager.GameManager._instance.getCurrentLevel()], 5.0f);
    }

    public void StartMission()
    {
        SoundManager._instance.ClickSound();
        
        
                SceneStateMachine.SwitchScene("GamePlay");

    }


    public void showLeaderboard()
    {

        // The click sound and the leaderboard call share one try, so a failure in either one is
        // only logged.
        try
        {
            SoundManager._instance.ClickSound();

            Social.ShowLeaderboardUI();
            
        }
        catch (Exception e)
        {
            Debug.Log("exp('_') ===> "+e.Message);
    }
    }

    public void resetAchivment()
    {
        DeleteAchivements(true);
    }

    /// <summary>
    /// Deletes three achievement keys from PlayerPrefs; when isConfirmed is false nothing happens.
    /// </summary>
    private void DeleteAchivements(bool isConfirmed)
    {
        if (isConfirmed)
        {
            PlayerPrefs.DeleteKey("CompleteAchivement");
            PlayerPrefs.DeleteKey("CrashAchivement");
            PlayerPrefs.DeleteKey("timeAchivement");
            Debug.Log("Reset successfully");
        }
    }


    /// <summary>
    /// Enables level buttons from the saved completed count, the same way Start does.
    /// </summary>
    public void UnlockAllLevel()
    {
        int value =  UGameManager.GameManager._instance.getCompleteLevel();
        unlocklevel(value);
    }

    public void AnimateButtons(GameObject[] gameObjects)
    {
        for (int i = 0; i < gameObjects.Length; i++)
        {
            // Each object pulses between its current scale and 0.8, half a second per leg, for
            // 10000 loops. SetAutoKill(false) keeps the tween alive after it finishes.
            gameObjects[i].transform.DOScale(.8f, .5f).SetLoops(10000,LoopType.Yoyo).SetEase(Ease.Linear).SetAutoKill(false);

        }
    }
}
