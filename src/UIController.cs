/*
 * Drives the in-level UI. It listens for level-complete and level-fail events, shows the matching
 * panel after a delay, and updates saved coins and level progress. It also handles the pause,
 * resume, restart, next-level and home buttons. The static flags HideGUI and isPause are reset in
 * Start. When a panel freezes play, Time.timeScale and AudioListener.volume are set to 0, and they
 * are set back to 1 on resume and before scene reloads. Ad calls are wrapped in try/catch, so a
 * failure is only logged. Elapsed play time comes from the clock minute and second taken in Start
 * and in Home.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class UIController:MonoBehaviour {
  /// <summary>
  /// Backing field for _instance; Awake stores the first controller that wakes and leaves it in
  /// place for any later ones.
  /// </summary>
  static UIController _uiController;
  public Text remainingEnemy;
  public GameObject[] HideMe = null;
  public GameObject[] HideGUIElement;

  private void Awake()
  {
    if (_uiController == null)
    {
      _uiController = this;
    }
  }

  /// <summary>
  /// Returns the stored controller, and calls new only when nothing has been stored yet.
  /// </summary>
  public static UIController _instance
  {
    get
    {
      if (_uiController == null)
      {
        _uiController = new UIController();
        return _uiController;
      }

      return _uiController;
    }
  }
  public void updateEnemy()
  {
    // Shows the static kill count from GameController as the label text.
    remainingEnemy.text = GameController.KillEnemy.ToString();
  }

  /// <summary>
  /// These are static, so their values outlive a scene reload until Start sets them back to false.
  /// </summary>
  public static bool HideGUI;
  public static bool isPause;
  public static int numStar;
  public Button _btnNext;
  private bool isSceneChanged;
  public FloatReference sceneTime;
  public Animator _FadeAnimator;
  public string[] LevelDetails;
  public Text txtLvlInfo;
  public GameObject[] stars;
  // Start is called before the first frame update
  void Start()
  {
    // Resets time scale because GameOver, PauseGame and the win coroutine leave it at 0, and that
    // global value persists across a scene reload.
    Time.timeScale = 1;
    isPause = HideGUI = false;
    // Subscribes to the shared static event; OnDestroy removes the handler so a destroyed
    // controller is not invoked after the scene is left.
    GameEvents._event += GameEvents__Event;
    // A stored hideBox value of 1, written by hidePermenently, hides the tutorial at once;
    // otherwise it is hidden after three seconds.
    if (UGameManager.GameManager._instance.getIntData(GameState.hideBox) == 1)
    {
      tutorialPnl.SetActive(false);
    }
    else
    {
      StartCoroutine(HideTutorial());
    }
    // Only the minute and second of the wall clock are kept; calculateTime turns them into elapsed
    // seconds.
    initialMint = System.DateTime.Now.Minute;
    initialSec = System.DateTime.Now.Second;
    try
    {
            ConsoliGSSUtills.showBanner();
        GameAnalyticsSDK.GameAnalytics.Initialize();
            if (ad)
            {
                ad.hidebanner();
            }
    }
    catch(Exception e)
    {
      Debug.Log(e.Message);
    }
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Level", UGameManager.GameManager._instance.getCurrentLevel());
    }
    public GameObject pnlGameOver;
  public GameObject pnlLevelComplete;
  public GameObject pnlPlayerControle;
  int initialMint;
  int initialSec;
  int finalMint;
  int finalSce;
  int deltaMint;
  int deltaSce;

  public GameObject tutorialPnl;
  
  IEnumerator HideTutorial()
  {
    // WaitForSeconds runs on scaled time, so this wait does not advance while timeScale is 0.
    yield return new WaitForSeconds(3);
    // Checked because the panel may have been destroyed during the wait.
    if (tutorialPnl)
    {
      tutorialPnl.SetActive(false);
    }
  }

  public AdmobBanner ad;


  void GameEvents__Event(MonoBehaviour monoBehaviour, GameState gameState)
  {
    // Only these two states are acted on; any other state falls through to the empty default
    // branch.
    switch (gameState)
    {
      case GameState.levelComplete:
        checkPoint();
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Level", UGameManager.GameManager._instance.getCurrentLevel());

        break;
      case GameState.levelFail:
        // GameOver runs 0.1 seconds later through a coroutine, and that is where timeScale drops
        // to 0.
        StartCoroutine(waitForSomtimeGameOver());
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Level", UGameManager.GameManager._instance.getCurrentLevel());

        break;
      default:
        break;
    }
  }

  void OnDestroy()
  {
    GameEvents._event -= GameEvents__Event;
  }

  void checkPoint()
  {
    HideGUI = true;
    int level=0;
    Debug.Log("haat jao pichy");
    level = UGameManager.GameManager._instance.getCurrentLevel();
    // The next level index is what levelComplete receives, so finishing level 2 records 3.
    level = level + 1;
    finalMint = System.DateTime.Now.Minute;
    finalSce = System.DateTime.Now.Second;
    UGameManager.GameManager._instance.levelComplete(level);
    int allCoin = UGameManager.GameManager._instance.getIntData(GameState.coin);
    // Each completion adds a flat 500 coins, so 1200 saved becomes 1700; the total is stored back
    // as a string, then Coins refreshes its display.
    allCoin = allCoin + 500;
    UGameManager.GameManager._instance.setData(GameState.coin, allCoin.ToString());
    Coins._instance.UpdateCoin();
    // Every entry of both arrays is deactivated, so each element must be assigned.
    foreach (GameObject item in HideGUIElement)
    {
      item.SetActive(false);
    }
    foreach (GameObject go in HideMe)
    {
      go.SetActive(false);
    }
    StartCoroutine(waitForSomeTime());
  }

  IEnumerator waitForSomeTime()
  {
    SoundManager._instance.GameWinSound();
    // The win panel appears 5 seconds later in scaled time; timeScale drops to 0 only after the
    // panel and ads are shown, so this wait is not itself frozen.
    yield return new WaitForSeconds(5f);
    OpenAnimation(pnlLevelComplete);
    try
    {
            ConsoliGSSUtills.showAd(3);
            if (ad)
            {
                ad.showbanner();
            }
    }
    catch(Exception e)
    {
      Debug.Log(e.Message);
    }
    Time.timeScale = 0;
  }
  IEnumerator waitForSomtimeGameOver()
  {
   
    yield return new WaitForSeconds(.1f);
    this.GameOver(); 
  }
  public void btnCountinue(GameObject closePnl)
  {
    Debug.Log("hor ando ");
    // When the completed level count is exactly 3, sceneNumber becomes 1 and both the current and
    // completed levels reset to 0. Otherwise, the current level is set to the completed level
    // count.
    if(UGameManager.GameManager._instance.getCompleteLevel()== 3)
    {
      Debug.Log("Changing Scene");
       UGameManager.GameManager._instance.setData(GameState.sceneNumber, 1.ToString());
      UGameManager.GameManager._instance.setCurrentLevel(0);
      UGameManager.GameManager._instance.levelComplete(0);
      // CloseAnimation only tweens the panel's scale to zero over 0.5 seconds; the panel stays
      // active.
      CloseAnimation(closePnl);
      return;
    }
      UGameManager.GameManager._instance.setCurrentLevel(UGameManager.GameManager._instance.getCompleteLevel());
      CloseAnimation(closePnl);
  }

  void GameOver()
  {
    HideGUI = true;
    // Mutes all audio globally; ResumeGame, RestartGame and Home set the volume back to 1.
    AudioListener. volume = 0;
    OpenPnl(pnlGameOver);
    Time.timeScale = 0;
    try
    {
            ConsoliGSSUtills.showAd(3);
            if (ad)
            {
                ad.showbanner();
            }
    }
    catch(Exception e)
    {
      Debug.Log(e.Message);
    }
  }

  public void PauseGame(GameObject openPnl)
  {

        SoundManager._instance.ClickSound();
        openPnl.SetActive(true);
    HideGUI = true;
    isPause = true;
    Time.timeScale = 0;
    AudioListener.volume = 0;
    // The objects hidden here are shown again by ResumeGame.
    foreach (GameObject go in HideMe)
    {
      go.SetActive(false);
    }

    try
    {
            ConsoliGSSUtills.showAd(3);
            if (ad)
            {
                ad.showbanner();
            }
    }
    catch(Exception e)
    {
      Debug.Log(e.Message);
    }
   }

  public void ResumeGame(GameObject closePnl)
  {

    AudioListener.volume = 1;
    Time.timeScale = 1;
    HideGUI = false;
    isPause = false;
    SoundManager._instance.ClickSound();
    closePnl.SetActive(false);
    foreach (GameObject go in HideMe)
    {
      go.SetActive(true);
    }
    try
    {
      if (ad)
      {
        ad.hidebanner();
      }
      ConsoliGSSUtills.showBanner();
        }
    catch(Exception e)
    {
      Debug.Log(e);
    }
  }

  public void RestartGame()
  {
    Time.timeScale = 1;
    AudioListener.volume = 1;
    SoundManager._instance.ClickSound();
    // Reloads the active scene by name; the timeScale and volume resets above come first because
    // both are global and carry over into the reloaded scene.
    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    try
    {
      if (ad)
      {
        ad.hidebanner();
      }
    }
    catch(Exception e)
    {
      Debug.Log(e);
    }
  }

  public void Close(GameObject ClosePnl)
  {
    ClosePnl.SetActive(false);
  }

  public void Home()
  {
    int timeDifference;

    foreach (GameObject go in HideMe)
    {
      go.SetActive(false);
    }
    Time.timeScale = 1;
    AudioListener.volume = 1;
    SoundManager._instance.ClickSound();
    finalMint = System.DateTime.Now.Minute;
    finalSce= System.DateTime.Now.Second;
    timeDifference = calculateTime(initialMint, initialSec, finalMint, finalSce);
    UGameManager.GameManager._instance.setTimeAchivement(timeDifference);
    // The elapsed time is added to the time achievement before switching to MainMenu.
    SceneStateMachine.SwitchScene("MainMenu");
    try
    {
            ConsoliGSSUtills.showBanner();
            if (ad)
            {
                ad.hidebanner();
            }
    }
    catch(Exception e)
    {
      Debug.Log(e.Message);
    }
  }

  void OpenAnimation(GameObject pnl)
  {
    SoundManager._instance.ClickSound();
    pnl.SetActive(true);
  }

  IEnumerator starAnimation(int numberStar)
  {
    yield return new WaitForSeconds(.9f);
    for (int i = 0; i < numberStar; i++)
    {
      // stars must hold at least numberStar entries. After a 0.9 second wait, each star bounces to
      // full scale over 0.5 seconds, with 0.5 seconds between stars.
      stars[i].transform.DOScale(1, .5f).SetEase(Ease.OutBounce);
      SoundManager._instance.PlayWinStar();
      yield return new WaitForSeconds(.5f);
    }
  }

  void CloseAnimation(GameObject pnl)
  {
    pnl.transform.DOScale(0, .5f).SetEase(Ease.Linear);
  }
  public void OpenPnl(GameObject openMe)
  {
    openMe.SetActive(true);
  }

  public void NextLevel()
  {
    Time.timeScale = 1;
    SoundManager._instance.ClickSound();
    // Advances the stored current level by one before reloading the same scene.
    UGameManager.GameManager._instance.setCurrentLevel(UGameManager.GameManager._instance.getCurrentLevel()+1);
    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    try
    {
      if (ad)
      {
        ad.hidebanner();
      }
    }
    catch (Exception e)
    {
      Debug.Log(e);
    }
  }

  public void hidePermenently()
  {
    // Persists the flag that Start checks, so the tutorial panel is hidden immediately on later
    // loads.
    UGameManager.GameManager._instance.setData(GameState.hideBox, 1.ToString());
  }

  /// <summary>
  /// Works only from minute and second, so it wraps at the hour. Starting at 58:30 and ending at
  /// 2:10 gives -56*60 + (-20) = -3380, plus 3600 = 220 seconds. Spans of an hour or more cannot be
  /// told apart from shorter ones.
  /// </summary>
  private int calculateTime(int Startmint, int Startsce, int EndMint, int endSce)
  {
    int timaDiffMintutes = EndMint - Startmint;
    int timaDiffrenceInSecond = endSce - Startsce;
    int tempTimeHolder = timaDiffMintutes * 60;
    timaDiffrenceInSecond = tempTimeHolder + timaDiffrenceInSecond;
    if (timaDiffrenceInSecond < 0)
    {
      timaDiffrenceInSecond += 3600;
    }
    return timaDiffrenceInSecond;
  }
  public void OnSceneChange()
  {
    // Sets the fade animator's isFade parameter to true.
    _FadeAnimator.SetBool("isFade", true);
  }
}
