/*
 * Checks GameManager's saved-data rules without loading a scene: level progress, coins, unlock
 * flags, ads, achievements and star totals, plus DebugConsole's log switch and EnemyList's
 * membership rules. The constructor calls Host.Reset, and xUnit creates a new instance for each
 * test, so each test starts from reset state.
 */
using UGameManager;
using UnityEngine;
using Xunit;

public class SavedDataTests
{
    static GameManager gm => GameManager._instance;

    public SavedDataTests() => Host.Reset();

    [Fact]
    public void Job25_SavedData()
    {
        gm.levelComplete(3);
        gm.setCurrentLevel(2);
        gm.setData(GameState.coin, "700");
        gm.UnloackWeapone(1, 1);
        gm.DisableAds();
        gm.setData(GameState.unlockItem_1, "1");
        gm.setTimeAchivement(130);
        gm.setCrashAchivement(1);
        gm.setCompleteAcivement(1);
        // Completion achievements accumulate: 1 then 2 reads back as 3. A time of 130 reads back
        // as 2, so the stored value is not the raw argument.
        gm.setCompleteAcivement(2);
        Assert.Equal(3, gm.getCompleteLevel());
        Assert.Equal(2, gm.getCurrentLevel());
        Assert.Equal(700, gm.getIntData(GameState.coin));
        Assert.False(gm.weaponeIsLocked(1));
        Assert.True(gm.weaponeIsLocked(2));
        Assert.True(gm.isAdsDisable());
        Assert.True(gm.getUnLockItem(GameState.unlockItem_1));
        Assert.Equal(2, gm.getAchivment("timeAchivement"));
        Assert.Equal(1, gm.getAchivment("CrashAchivement"));
        Assert.Equal(3, gm.getAchivment("CompleteAchivement"));
    }

    [Fact]
    public void CompletedLevelOnlyRisesAndEmptyReadsZero()
    {
        // Empty storage must read as 0 for completed level, current level and coins alike.
        Assert.Equal(0, gm.getCompleteLevel() + gm.getCurrentLevel() + gm.getIntData(GameState.coin));
        gm.levelComplete(4);
        // A lower completion does not overwrite a higher one.
        gm.levelComplete(2);
        Assert.Equal(4, gm.getCompleteLevel());
    }

    [Fact]
    public void LocksAdsAndItemsNeedTheirExactValues()
    {
        // Only the exact expected values count: -1 does not unlock, "True" does not disable ads
        // and "2" does not unlock an item.
        gm.UnloackWeapone(3, -1);
        Assert.True(gm.weaponeIsLocked(3));
        gm.setData(GameState.adsDisabled, "True");
        Assert.False(gm.isAdsDisable());
        gm.setData(GameState.unlockItem_2, "2");
        Assert.False(gm.getUnLockItem(GameState.unlockItem_2));
    }

    [Fact]
    public void StarsKeepTheBestAndSumCompletedLevelsOnly()
    {
        gm.setStar(0, 3);
        // The lower second rating does not replace the best one; the total 5 is 3 + 2, because
        // only levels below the completed count are summed.
        gm.setStar(0, 1);
        gm.setStar(1, 2);
        gm.setStar(2, 3);
        gm.levelComplete(2);
        Assert.Equal(5, gm.getTotleStars());
    }

    [Fact]
    public void Job26_DebugConsole()
    {
        var debug = ScriptableObject.CreateInstance<DebugConsole>();
        var caller = new GameObject("Caller").AddComponent<WarMachine>();
        debug.setTimeScale = true;
        debug.time = 0.5f;
        // With logging off nothing is printed and timeScale is left alone.
        Assert.Equal("", Play.Output(() => debug.ShowLog(caller, "hidden")));
        Assert.Equal(1, Time.timeScale);
        debug.EnableLog = true;
        // A string caller is printed in this format without touching timeScale; only the
        // GameObject overload applies the configured time.
        Assert.Contains("Name of caller =>Raidar Log=>locked", Play.Output(() => debug.ShowLog("Raidar", "locked")));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Name of callerCallerLogshown", Play.Output(() => debug.ShowLog(caller, "shown")));
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void Job27_EnemyList()
    {
        var list = ScriptableObject.CreateInstance<EnemyList>();
        var a = new GameObject("a");
        var b = new GameObject("b");
        // Before initList the list is null, so Add does nothing and Remove throws.
        list.Add(a);
        Assert.Null(list.enemyList);
        Assert.Throws<System.NullReferenceException>(() => list.Remove(a));
        list.initList();
        list.Add(a);
        // A second Add of the same object is ignored, and insertion order is kept.
        list.Add(a);
        list.Add(b);
        Assert.Equal(new[] { a, b }, list.enemyList);
        list.Remove(a);
        Assert.Equal(new[] { b }, list.enemyList);
        list.resetList();
        Assert.Empty(list.enemyList);
    }
}
