/*
 * Checks the menu scene, level 0, and its store by sending typed commands to Menu, storePanel,
 * Sound and Ads. It then reads which panels are active, the text shown, AudioListener.volume and
 * the ints saved in PlayerPrefs. It also loads every level from 0 to 10 in turn. Keys and ad
 * results are set before load 0 so the menu reads them when it opens.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void EveryScenePlaysWithoutError()
    {
        // Any exception while loading or running a level for 1 s fails the test; the last load
        // must leave level 10 current.
        for (int level = 0; level <= 10; level++)
            Run("load " + level, "wait 1");
        Assert.Equal(10, Application.loadedLevel);
    }

    [Fact]
    public void MenuOpensWithTheSavedLocksAndCoins()
    {
        // Level 3 unlocked is expected to open lock 2 but not lock 3. Opening the menu also saves
        // a sensitivity of 2 and shows one ad, since a finished result is ready.
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        PlayerPrefs.SetInt("coins", 700);
        PlayerPrefs.SetInt("desertUnlockKey2", 1);
        Advertisement.MakeReady(ShowResult.Finished);
        Run("load 0");
        Assert.Equal(2, PlayerPrefs.GetInt("sensit"));
        Assert.False(Find("lockimg2").activeSelf);
        Assert.True(Find("lockimg3").activeSelf);
        Assert.True(Find("DesertLockImg0").activeSelf);
        Assert.Equal("700 $", Get<Text>("TotalCashMain").text);
        Assert.False(Find("desertLockImg").activeSelf);
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void MenuPanelsOpenAndGoBack()
    {
        string url = null;
        bool quit = false;
        Run("load 0", "Menu Menuplaypressed");
        // The hooks are set after load 0, so they record the URL and the quit request raised by
        // the later commands.
        Engine.openURL = u => url = u;
        Application.quitting += () => quit = true;
        Assert.True(Find("CategoryPanel").activeSelf);
        Assert.False(Find("menupanel").activeSelf);
        Run("Menu CategBack", "Menu Settings");
        Assert.True(Find("SettingsPanel").activeSelf);
        Run("Menu SettingPanelBack", "Menu store");
        Assert.True(Find("storePanel").activeSelf);
        Run("Menu storeBack", "Menu Help", "Menu Shop");
        Assert.True(Find("helpPanel").activeSelf && Find("shopPanel").activeSelf);
        Run("Menu HelpBack", "Menu ShopBack", "Menu exit");
        Assert.True(Find("exitpanel").activeSelf);
        Assert.False(Find("menupanel").activeSelf || Find("helpPanel").activeSelf || Find("shopPanel").activeSelf);
        // Answering no returns to the main panel, desertLock opens its dialog, Links hands the URL
        // to openURL and yes raises Application.quitting.
        Run("Menu no", "Menu desertLock", "Menu Links http://localhost/more", "Menu yes");
        Assert.True(Find("menupanel").activeSelf && Find("DesrtLckDiag").activeSelf);
        Assert.Equal("http://localhost/more", url);
        Assert.True(quit);
    }

    [Theory]
    [InlineData("forest", "levelpanelForest", "Forest")]
    [InlineData("desert", "levelpanelDesert", "Desert")]
    [InlineData("snow", "levelpanelSnow", "Snow")]
    [InlineData("night", "levelpanelDesert", "Forest")]
    public void CategorySavesOneFlagAndTheLevelShowsItsTerrain(string category, string panel, string terrain)
    {
        // All four flags start at 1, so the check below proves that choosing a category clears the
        // other three.
        foreach (string flag in new[] { "forest", "desert", "snow", "night" })
            PlayerPrefs.SetInt(flag, 1);
        Run("load 0", "Menu Menuplaypressed", "Menu " + category);
        Assert.True(Find(panel).activeSelf);
        foreach (string flag in new[] { "forest", "desert", "snow", "night" })
            Assert.Equal(flag == category ? 1 : 0, PlayerPrefs.GetInt(flag));
        // Loading level 2 then shows exactly one terrain; the night category is expected to show
        // the desert level panel and the Forest terrain.
        Run("Menu level 2");
        foreach (string t in new[] { "Forest", "Desert", "Snow" })
            Assert.Equal(t == terrain, Find(t).activeSelf);
    }

    [Fact]
    public void LevelButtonLoadsTheLevelAtNormalSpeed()
    {
        Run("load 0");
        // Time is stopped first, so the level button must restore timeScale to 1 while loading
        // level 5 in place of the menu.
        Time.timeScale = 0;
        Run("Menu level 5");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(5, Application.loadedLevel);
        Assert.Null(Find("Menu"));
        Assert.NotNull(Find("GameManager"));
    }

    [Fact]
    public void SettingsKeepSensitivityAndSwitchTheSound()
    {
        // From the saved 2, the steps inc, inc, dec give 2 + 1 + 1 - 1 = 3, and reloading the menu
        // must still show 3.
        Run("load 0", "Menu Settings", "Menu inc", "Menu inc", "Menu dec", "load 0");
        Assert.Equal("3", Get<Text>("sensitivityText").text);
        Run("Menu soundoff");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Find("BtnOff").activeSelf && !Find("btnOn").activeSelf);
        Run("Menu soundOn");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Find("btnOn").activeSelf && !Find("BtnOff").activeSelf);
        // The Sound object's methods of the same names are expected to set the volume the other
        // way round: soundOn gives 0 and soundoff gives 1.
        Run("Sound soundOn");
        Assert.Equal(0, AudioListener.volume);
        Run("Sound soundoff");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void CoinsForAVideoShowTheNoAdsImageWhenNoneIsReady()
    {
        // GameTest leaves no ad ready, so the first request shows the no-ads image; with a
        // finished ad ready, the second pays 500 coins.
        Run("load 0", "Menu Coinsrewardedvideo");
        Assert.True(Find("NoAdsAvailableImg").activeSelf);
        Advertisement.MakeReady(ShowResult.Finished);
        Run("Menu Coinsrewardedvideo");
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.True(Find("CoinsAwardImg").activeSelf);
    }

    [Fact]
    public void RewardIsPaidOnlyForAFinishedAdThatAskedForCoins()
    {
        // A skipped ad pays nothing. After a finished one pays 500, ShowRewardedAd adds no more
        // coins, and two ads are counted.
        Advertisement.MakeReady(ShowResult.Skipped);
        Run("load 0", "Menu Coinsrewardedvideo");
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Advertisement.MakeReady(ShowResult.Finished);
        Run("Menu Coinsrewardedvideo", "Ads ShowRewardedAd");
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.Equal(2, Advertisement.shown);
    }

    [Fact]
    public void StoreBuysEquipsAndRestoresEachSlot()
    {
        // Buying slot 0 costs 1500 - 400 = 1100 coins; equipping it saves UZ = 1, and unequipping
        // clears both Equip0 and UZ.
        PlayerPrefs.SetInt("coins", 1500);
        Run("load 0", "Menu store", "storePanel buy0", "storePanel Equip0");
        Assert.Equal(400, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Buy0"));
        Assert.True(Find("Equipped0").activeSelf && Find("Unequip0").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("UZ"));
        Run("storePanel UnEquip0");
        Assert.Equal(0, PlayerPrefs.GetInt("Equip0") + PlayerPrefs.GetInt("UZ"));
        // Saving slot 1 as bought and equipped before reloading must restore its buttons, while
        // slot 0 shows equip only. WeaponSpecs 4 selects the fourth spec image.
        PlayerPrefs.SetInt("Buy1", 1);
        PlayerPrefs.SetInt("Equip1", 1);
        Run("load 0", "Menu store", "storePanel WeaponSpecs 4");
        Assert.True(Find("equip0").activeSelf && !Find("buy0").activeSelf && !Find("Equipped0").activeSelf);
        Assert.True(Find("Equipped1").activeSelf && Find("Unequip1").activeSelf && !Find("buy1").activeSelf);
        Assert.Equal("gunSpecImages4", Get<Image>("gunSpec").sprite.name);
        Assert.True(Find("selectedImgs4").activeSelf);
    }

    [Fact]
    public void StoreSellsOnlyForTheFullPrice()
    {
        // 1099 is one coin below the price, so the purchase is refused; exactly 1100 buys the slot
        // and leaves 0.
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
