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
        gm.setStar(0, 2);
        gm.setStar(1, 3);
        gm.setTimeAchivement(130);
        gm.setCrashAchivement(1);
        gm.setCompleteAcivement(1);
        gm.setCompleteAcivement(2);
        Assert.Equal(3, gm.getCompleteLevel());
        Assert.Equal(2, gm.getCurrentLevel());
        Assert.Equal(700, gm.getIntData(GameState.coin));
        Assert.False(gm.weaponeIsLocked(1));
        Assert.True(gm.weaponeIsLocked(2));
        Assert.True(gm.isAdsDisable());
        Assert.True(gm.getUnLockItem(GameState.unlockItem_1));
        Assert.Equal(5, gm.getTotleStars());
        Assert.Equal(2, gm.getAchivment("timeAchivement"));
        Assert.Equal(1, gm.getAchivment("CrashAchivement"));
        Assert.Equal(3, gm.getAchivment("CompleteAchivement"));
    }
}
