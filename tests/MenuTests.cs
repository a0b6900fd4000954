using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void EveryScenePlaysWithoutError()
    {
        for (int level = 0; level <= 10; level++)
            Run("load " + level, "wait 1");
        Assert.Equal(10, Application.loadedLevel);
    }

    [Fact]
    public void StoreSellsOnlyForTheFullPrice()
    {
        PlayerPrefs.SetInt("coins", 1099);
        Run("load 0", "Menu store", "storePanel buy0");
        Assert.True(Find("notEnoughCoinsImg").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Buy0"));
        PlayerPrefs.SetInt("coins", 1100);
        Run("wait 0.02", "storePanel buy0");
        Assert.Equal(1, PlayerPrefs.GetInt("Buy0"));
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
    }
}
