/*
 * Checks saved money and level after a win, the rewarded ad behind claim-ad, buying and choosing
 * cars in the garage, and the noAds pref. Win taps and lets 30 s of game time pass, which these
 * tests take as enough to reach the won panel, then presses the given button.
 */
using UnityEngine;
using Xunit;

public class MoneyTests : GameTest
{
    private string Win(string command) => Type("tap", "wait 30", command);

    [Fact]
    public void ClaimSavesTheLevelsMoneyOnceAndLoadsTheNextLevel()
    {
        Launch();
        // Claiming saves the level's 500 and sets LastLevel to 2. The next win, on level 2, shows
        // the ads and adds another 500 before level 1 opens.
        Assert.Contains("  money: 500\n", Win("claim"));
        Assert.Equal(2, PlayerPrefs.GetInt("LastLevel"));
        string printed = Win("claim-ad");
        Assert.Contains("ads: AdMob rewarded video\nads: Unity Ads rewarded video\n", printed);
        Assert.Contains("  level: 1\n  next level: 2\n  money: 1000\n", printed);
    }

    [Fact]
    public void ALevelButtonLoadsThatLevel()
    {
        Launch();
        Assert.Contains("  level: 2\n  next level: 1\n", Type("level 2"));
    }

    [Fact]
    public void TheGarageBuysAndChoosesCarsWithSavedMoney()
    {
        PlayerPrefs.SetInt("Money", 2000);
        Assert.Contains("car button 0: Car 0, locked\n  car button 1: Car 1, locked\n  car button 2: Car 2, locked\n", Launch("garage"));
        // From 2000 saved, car 1 costs 1000 and car 2 the other 1000. Afterwards, choosing car 0
        // with no money leaves it locked.
        Assert.Contains("  money: 1000\n  garage money: 1000\n", Type("car 1"));
        string printed = Type("car 2");
        Assert.Contains("sprite Car 2", printed);
        Assert.Contains("car button 1: Car 1, owned\n  car button 2: Car 2, chosen\n", printed);
        Assert.Equal("Car 2", Find("car place").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Contains("  money: 0\n  garage money: 0\n  in progress bar: 0/2\n  done bar: 0/2\n  dividers: 2\n  car button 0: Car 0, locked\n", Type("car 0"));
        Assert.Contains("car button 1: Car 1, chosen\n  car button 2: Car 2, owned\n", Launch("garage", "car 1"));
        Assert.Contains("sprite Car 1", Type("close"));
        Assert.False(UIManager.instance.garagePanel.activeSelf);
    }

    [Fact]
    public void AdsAreAskedForUnlessNoAdsIsSet()
    {
        Assert.StartsWith("ads: initialize AdMob\nads: initialize Unity Ads\n", Launch());
        PlayerPrefs.SetInt("noAds", 1);
        Assert.DoesNotContain("ads:", Launch() + Win("claim-ad"));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
    }
}
