/*
 * Checks the level scenes by driving them through Run with typed commands: loading a level,
 * letting game time pass, calling a named object's method, or setting a state or a saved value. It
 * then reads the objects it finds by name, their components and the ints saved in PlayerPrefs.
 * Each test starts from the state set by GameTest's constructor, so a key or a ready ad is put in
 * place before the level loads. At normal speed one deltaTime is 0.02 s, so a wait of 0.02 equals
 * one deltaTime.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Straight-line distance between the positions of the two objects found by these names.
    /// </summary>
    static float Distance(string a, string b)
    {
        return Vector3.Distance(Find(a).transform.position, Find(b).transform.position);
    }

    [Fact]
    public void EquippedWeaponsAreGivenAtLevelStart()
    {
        // Saving 1 under UZ and SC marks those weapons as equipped before the load. The bank names
        // are sorted before comparing, so the order the inventory holds them in does not matter.
        PlayerPrefs.SetInt("UZ", 1);
        PlayerPrefs.SetInt("SC", 1);
        Run("load 1");
        var banks = Get<vp_Inventory>("Player").UnitBanks;
        Assert.Equal(new[] { "SC", "UZ" }, banks.Keys.Select(b => b.name).OrderBy(n => n));
        // After the inventory's function runs, eight banks are expected, with UZ holding 60 and
        // AGU holding 30.
        Run("Inventory function");
        Assert.Equal(8, banks.Count);
        Assert.Equal(60, banks.First(b => b.Key.name == "UZ").Value);
        Assert.Equal(30, banks.First(b => b.Key.name == "AGU").Value);
    }

    [Fact]
    public void LevelTakesItsSkyMusicAndFences()
    {
        // RenderSettings is static and GameTest does not reset it, so clearing the skybox first
        // proves that load 4 itself assigns the sky.
        RenderSettings.skybox = null;
        Run("load 4");
        Assert.Equal("sky", RenderSettings.skybox.name);
        Assert.Equal(UnityEngine.Rendering.AmbientMode.Flat, RenderSettings.ambientMode);
        Assert.Equal(1, RenderSettings.ambientIntensity);
        Assert.Equal("_audioClip", Get<AudioSource>("Music").lastPlayed);
        // Assert.All also passes when no object carries the Fence tag, so this line only checks
        // the material of each fence that exists.
        Assert.All(GameObject.FindGameObjectsWithTag("Fence"), f => Assert.Equal("fenc", f.GetComponent<Renderer>().material.name));
    }

    [Fact]
    public void GuardPatrolsThenTakesCoverAndShootsWhenItSeesThePlayer()
    {
        // Before pref state 1 the guard is expected to patrol: after 2 s it has moved past x = 3
        // and plays Walk, and a shot start does no harm.
        Run("load 1", "wait 2", "Guard OnShootStart");
        Assert.Equal(100, Get<vp_DamageHandler>("Player").CurrentHealth);
        Assert.Equal("Walk", Get<Animator>("Guard").lastPlayed);
        Assert.True(Find("Guard").transform.position.x > 3);
        // With state 1 saved, 8 s is expected to be enough for the guard to reach cover 0 and
        // switch to Shoot.
        Run("pref state 1", "wait 8");
        Assert.True(Distance("Guard", "GuardCover0") <= 1);
        Assert.Equal("Shoot", Get<Animator>("Guard").lastPlayed);
        GameObject blocker = new GameObject("Blocker");
        // At the midpoint of Hitter and Player, the blocker's default one-unit box sits on the
        // straight line between them and is expected to stop the shot, so health stays at 100.
        blocker.transform.position = (Find("Hitter").transform.position + Find("Player").transform.position) / 2;
        blocker.AddComponent<Collider>();
        Run("wait 0.02", "Guard OnShootStart");
        Assert.Equal(100, Get<vp_DamageHandler>("Player").CurrentHealth);
        Object.Destroy(blocker);
        Run("wait 0.04");
        // With the blocker destroyed, a direct shot start is expected to cost exactly one point of
        // health, show the muzzle flash and play the guard's clip.
        Get<UFPS_EnemyAI>("Guard").OnShootStart();
        Assert.Equal(99, Get<vp_DamageHandler>("Player").CurrentHealth);
        Assert.True(Find("Muzzle").activeSelf);
        Assert.Equal("_audioClip", Get<AudioSource>("Guard").lastPlayed);
        // One more deltaTime is expected to hide the flash again.
        Run("wait 0.02");
        Assert.False(Find("Muzzle").activeSelf);
    }

    [Fact]
    public void GuardChangesCoverAfterTenSecondsAndComesBack()
    {
        // Over 12 s, then 8 more, then 12 more (32 s after state 1 in all), the guard is expected
        // to go to cover 0, move to cover 1 and return to cover 0, with no wait1 call left
        // pending.
        Run("load 1", "pref state 1", "wait 12");
        Assert.True(Distance("Guard", "GuardCover0") <= 1);
        Run("wait 8");
        Assert.True(Distance("Guard", "GuardCover1") <= 1);
        Assert.False(Get<UFPS_EnemyAI>("Guard").IsInvoking("wait1"));
        Run("wait 12");
        Assert.True(Distance("Guard", "GuardCover0") <= 1);
    }

    [Fact]
    public void SoldierRunsToItsTargetAndFiresInRhythm()
    {
        // Idle is expected before state 1; 10 s after it, the soldier is within 1.5 units of its
        // target, plays RunFire and shows the blood screen.
        Run("load 1", "wait 1");
        Assert.Equal("Idle", Get<Animation>("Soldier").lastPlayed);
        Run("pref state 1", "wait 10");
        Assert.True(Distance("Soldier", "target") <= 1.5f);
        Assert.Equal("RunFire", Get<Animation>("Soldier").lastPlayed);
        Assert.True(Find("BloodScreen").activeSelf);
        // Samples the muzzle over 80 steps of 0.02 s, which is 1.6 s; needing both true and false
        // means the flash switches at least once in that span.
        bool[] flashes = Enumerable.Range(0, 80).Select(i => { Run("wait 0.02"); return Find("muzzle").activeSelf; }).ToArray();
        Assert.Contains(true, flashes);
        Assert.Contains(false, flashes);
    }

    [Fact]
    public void PatrollerWalksItsWaypointsThenChasesToAttackDistance()
    {
        // After 8 s the patroller is expected at waypoint index 1; after 40 s in all, the
        // controller is between 9.5 and 10 units from the player.
        Run("load 1", "wait 8");
        Assert.Equal(1, Get<EnemyAI>("PatrollerController").index);
        Assert.Equal("Walk", Get<Animator>("Patroller").lastPlayed);
        Run("wait 32");
        Assert.InRange(Distance("PatrollerController", "Player"), 9.5f, 10);
        Vector3 toPlayer = Find("Player").transform.position - Find("Patroller").transform.position;
        // A dot product above 0.99 between forward and the unit vector to the player means the
        // patroller faces within about 8 degrees of the player.
        Assert.True(Vector3.Dot(Find("Patroller").transform.forward, toPlayer.normalized) > 0.99f);
        Assert.Equal("Attack", Get<Animator>("Patroller").lastPlayed);
        Vector3 stop = Find("Patroller").transform.position;
        // A further second must not move the patroller once it attacks.
        Run("wait 1");
        Assert.Equal(stop, Find("Patroller").transform.position);
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(3, false)]
    public void WalkerIdlesAtPointZeroAndRaisesTheAlarmOnLevelTwo(int level, bool alarm)
    {
        // On both levels the walker is expected to be idle within 1.1 units of point 0 with its
        // patrol disabled; only level 2 shows the alarm.
        Run("load " + level, "wait 8");
        Assert.True(Distance("Walker", "WalkerPoint0") <= 1.1f);
        Assert.Equal("Idle1", Get<Animation>("Walker").lastPlayed);
        Assert.False(Get<PatrolBehavior1>("Walker").enabled);
        Assert.Equal(alarm, Find("lvl2Alrm").activeSelf);
    }

    [Fact]
    public void HeadshotPaysKillsAndShowsItsImage()
    {
        // One headshot is expected to count once, pay 50 coins, deactivate the guard and show the
        // headshot image, which the image's own method hides again.
        Run("load 1", "hit Head");
        Assert.Equal(1, gameManager.instance.headshotcount);
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.False(Find("Guard").activeSelf);
        Assert.True(Find("HeadShotImg").activeSelf);
        Run("HeadShotImg headShotImg");
        Assert.False(Find("HeadShotImg").activeSelf);
    }

    [Fact]
    public void HeadshotCountsOnlyTheFirstBullet()
    {
        Run("load 1");
        // A collider without the Bullet tag must not count. The same bullet entering twice is
        // expected to count and pay only once, so coins stay at 50.
        GameObject stone = new GameObject("Stone");
        GameObject bullet = new GameObject("Bullet") { tag = "Bullet" };
        Find("Head").SendMessage("OnTriggerEnter", stone.AddComponent<Collider>());
        Assert.Equal(0, gameManager.instance.headshotcount);
        Find("Head").SendMessage("OnTriggerEnter", bullet.AddComponent<Collider>());
        Find("Head").SendMessage("OnTriggerEnter", bullet.GetComponent<Collider>());
        Assert.Equal(1, gameManager.instance.headshotcount);
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void DamageLowersEnemyHealthUntilItDies()
    {
        Run("load 1");
        EnemyDamage enemy = Get<EnemyDamage>("Guard");
        // Damage of 2 leaves 3, so the guard starts with 5 health; the next 3 brings it to 0 and
        // deactivates the guard.
        enemy.Damage(new vp_DamageInfo(2, null, null, vp_DamageInfo.DamageType.Bullet));
        Assert.Equal(3, enemy.CurrentHealth);
        Assert.True(Find("Guard").activeSelf);
        enemy.Damage(new vp_DamageInfo(3, null, null, vp_DamageInfo.DamageType.Bullet));
        Assert.False(Find("Guard").activeSelf);
    }

    [Fact]
    public void WinShowsResultsPaysOnceAndUnlocksTheNextLevel()
    {
        // With the forest flag and level 2 unlocked, winning level 3 is expected to pay a total of
        // 250 coins, raise UnlockedLevel to 3, show one ad and mute Sound.
        PlayerPrefs.SetInt("forest", 1);
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        Advertisement.MakeReady(ShowResult.Finished);
        Run("load 3", "set GameManager state win", "wait 1");
        Assert.True(Find("winpanel").activeSelf);
        Assert.False(Find("CfUi").activeSelf);
        Assert.Equal("X 0 X 50", Get<Text>("winPanelheadShotTxt").text);
        Assert.Equal("250 $", Get<Text>("WinTotalCoins").text);
        Assert.Equal(250, PlayerPrefs.GetInt("coins"));
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(1, Advertisement.shown);
        Assert.True(Get<AudioSource>("Sound").mute);
        Run("Results WinAnimation");
        Assert.Equal("winPanelShake", Get<Animator>("winpanel").lastPlayed);
        Assert.Equal("_AudioClip", Get<AudioSource>("cam").lastPlayed);
        // Winning the same level again pays another 250 (250 + 250 = 500) and shows a second ad.
        Run("load 3", "set GameManager state win", "wait 1");
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.Equal(2, Advertisement.shown);
    }

    /// <summary>
    /// Each row gives the region flag, its key, the saved value, the level won, the expected value
    /// and any desert key. For example, saved 2 with level 3 won gives 3, saved 1 with level 3
    /// stays 1, and forest level 10 leaves 9. Forest level 9 and snow level 8 also set a desert
    /// key.
    /// </summary>
    [Theory]
    [InlineData("forest", "UnlockedLevel", 1, 3, 1, null)]
    [InlineData("desert", "UnlockedLevel", 2, 3, 2, null)]
    [InlineData("forest", "UnlockedLevel", 9, 10, 9, null)]
    [InlineData("desert", "DesertUnlockedLevel", 4, 5, 5, null)]
    [InlineData("forest", "UnlockedLevel", 8, 9, 9, "desertUnlockKey1")]
    [InlineData("snow", "SnowUnlockedLevels", 7, 8, 8, "desertUnlockKey2")]
    public void WinUnlocksOnlyOnePastTheLastLevelOfItsRegion(string region, string key, int saved, int level, int unlocked, string desertKey)
    {
        PlayerPrefs.SetInt(region, 1);
        PlayerPrefs.SetInt(key, saved);
        Run("load " + level, "set GameManager state win", "wait 0.1");
        Assert.Equal(unlocked, PlayerPrefs.GetInt(key));
        // The two desert keys must sum to exactly 1 when a row names one, and to something else,
        // such as 0, when it names none.
        Assert.Equal(desertKey != null, PlayerPrefs.GetInt("desertUnlockKey1") + PlayerPrefs.GetInt("desertUnlockKey2") == 1);
        if (desertKey != null)
            Assert.Equal(1, PlayerPrefs.GetInt(desertKey));
    }

    [Fact]
    public void LoseShowsResultsWithoutPayAndAsksForOneAd()
    {
        // Starting from 80 coins, a loss is expected to show 80 $ and pay nothing. The shake goes
        // only to the lose panel, so the win panel's animator is never played.
        PlayerPrefs.SetInt("coins", 80);
        Advertisement.MakeReady(ShowResult.Finished);
        Run("load 3", "set GameManager state lose", "wait 1", "Results WinAnimation");
        Assert.True(Find("losepanel").activeSelf);
        Assert.Equal("80 $", Get<Text>("loseTotalCoins").text);
        Assert.Equal("X 0 X 50", Get<Text>("LosePanelheadShotTxt").text);
        Assert.Equal(80, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, Advertisement.shown);
        Assert.Equal("winPanelShake", Get<Animator>("losepanel").lastPlayed);
        Assert.Null(Get<Animator>("winpanel").lastPlayed);
    }

    [Fact]
    public void PauseStopsTimeAndShowsThePausePanel()
    {
        // One deltaTime after pausing, the guard's position is recorded. With timeScale 0 every
        // deltaTime is 0 × 0.02 = 0, so it must not move during the next second.
        Run("load 3", "wait 1", "set GameManager state pause", "wait 0.02");
        Vector3 guard = Find("Guard").transform.position;
        Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("pausePanel").activeSelf);
        Assert.False(Find("CfUi").activeSelf);
        Assert.Equal(guard, Find("Guard").transform.position);
    }

    [Fact]
    public void NewWaveHidesTheBannerAndShowsWaveTwo()
    {
        // The banner's newWave is expected to hide WaveOne and show waveTwo.
        Run("load 1", "WaveOne newWave");
        Assert.False(Find("WaveOne").activeSelf);
        Assert.True(Find("waveTwo").activeSelf);
    }

    [Fact]
    public void RoundSoundsPlaySixClipsFiveSecondsApart()
    {
        // After sound effects are switched on and one deltaTime passes, clip k is expected to
        // start about 5k s later. At 4.9 s into each gap the previous clip is still the last one
        // played, so clips 0 to 5 sound 5 s apart.
        Run("load 1", "set Sound soundEffects true", "wait 0.02");
        AudioSource audio = Get<AudioSource>("Sound");
        for (int clip = 1; clip < 6; clip++)
        {
            Run("wait 4.9");
            Assert.Equal("_audioClips" + (clip - 1), audio.lastPlayed);
            Run("wait 0.1");
            Assert.Equal("_audioClips" + clip, audio.lastPlayed);
        }
    }

    [Fact]
    public void RagdollIsGoneTenSecondsAfterItAppears()
    {
        // The ragdoll is expected to exist at 9.9 s and be gone by 10.1 s.
        Run("load 1", "wait 9.9");
        Assert.NotNull(Find("Ragdoll"));
        Run("wait 0.2");
        Assert.Null(Find("Ragdoll"));
    }
}
