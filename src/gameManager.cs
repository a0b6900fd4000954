/*
 * Holds the round's state in a static field and reacts to it every frame. Playing restores time,
 * and pause freezes time and shows the pause panel. Win or lose hide the in-game UI, fill the
 * result panels with headshot and coin totals, and silence the sound sequence. The static flags
 * make each outcome's one-time work, such as rewards, level unlocks and ad calls, run only once
 * per scene load, since Update keeps hitting the same case while the state stays put.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gameManager : MonoBehaviour
{
    public enum gamestate {start ,playing , win , lose ,pause }
    [HideInInspector]
    public int headshotcount;
    public GameObject winpanel; 
    public GameObject pausePanel;
    public GameObject losepanel;
    public GameObject CfUi;
    public Text winPanelheadShotTxt;
    public Text LosePanelheadShotTxt;
    public Text WinTotalCoins;
    public Text loseTotalCoins;
    public static gamestate state;
    public static gameManager instance;
    public static bool flag1 = true;
    public static bool flag = true;
    public static bool flag2 = true;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Static fields outlive scene loads, so the flags are reset here to allow one reward and one
    /// ad per play.
    /// </summary>
    void Start()
    {
        flag1 = true;
        flag = true;
        flag2 = true;
        losepanel.SetActive(false);
        winpanel.SetActive(false);
        state = gamestate.start;
        PlayerPrefs.DeleteKey("state");
    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            // Start does nothing, so the time scale stays as it was until another state is set.
            case gamestate.start:
                break;
            case gamestate.playing:
                Time.timeScale = 1;
                break;
            case gamestate.pause:
                Time.timeScale = 0;
                CfUi.SetActive(false);
                pausePanel.SetActive(true);
                SoundManager.Instance.soundEffects = false;
                StopCoroutine(SoundManager.Instance._sounds());
                if (flag2)
                {

                    AdsManager.Instance.ShowUnityAdd();
                    flag2 = !flag2;
                }
                break;
            case gamestate.win:
                CfUi.SetActive(false);
                // Each headshot also added 50 coins when it happened, so this text shows the count
                // times that bonus.
                winPanelheadShotTxt.text = "X " + headshotcount.ToString() + " X 50";
                SoundManager.Instance.soundEffects = false;
                StopCoroutine(SoundManager.Instance._sounds());
                SoundManager.Instance._audioSource.mute = true;
                WinTotalCoins.text = PlayerPrefs.GetInt("coins").ToString() + " $";
                winpanel.SetActive(true);
                PlayerPrefs.DeleteKey("state");
                if (flag1)
                {
                    // Win bonus of 250 coins. The coin text above is set before this line, so it
                    // shows the total without the bonus on the first frame and with it afterwards.
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins" )+ 250);
                    // Unlocks the next level only when the current build index is one past the
                    // saved progress, below 10, and the forest flag is set. With UnlockedLevel 3,
                    // winning scene 4 stores 4, while replaying scene 2 changes nothing. Winning
                    // scene 9 also sets desertUnlockKey1.
                    if (PlayerPrefs.GetInt("UnlockedLevel") + 1 == Application.loadedLevel && Application.loadedLevel < 10 && PlayerPrefs.GetInt("forest") == 1)
                    {
                        PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
                        if(Application.loadedLevel == 9)
                        {
                            PlayerPrefs.SetInt("desertUnlockKey1", 1);
                        }
                        
                    }
                    if (PlayerPrefs.GetInt("DesertUnlockedLevel") + 1 == Application.loadedLevel && Application.loadedLevel < 10 && PlayerPrefs.GetInt("desert") == 1)
                    {
                        PlayerPrefs.SetInt("DesertUnlockedLevel", PlayerPrefs.GetInt("DesertUnlockedLevel") + 1);

                    }
                    // Snow progress works the same way, and winning scene 8 there sets
                    // desertUnlockKey2.
                    if (PlayerPrefs.GetInt("SnowUnlockedLevels") + 1 == Application.loadedLevel && Application.loadedLevel < 10 && PlayerPrefs.GetInt("snow") == 1)
                    {
                        PlayerPrefs.SetInt("SnowUnlockedLevels", PlayerPrefs.GetInt("SnowUnlockedLevels") + 1);
                        Debug.Log("dec");
                        if (Application.loadedLevel == 8)
                        {
                            PlayerPrefs.SetInt("desertUnlockKey2", 1);
                        }

                    }

                    AdsManager.Instance.ShowInterstitial();
                    flag1 = !flag1;
                }
                break;
            case gamestate.lose:
                CfUi.SetActive(false);
                losepanel.SetActive(true);

                LosePanelheadShotTxt.text = "X " + headshotcount.ToString() + " X 50";
                loseTotalCoins.text = PlayerPrefs.GetInt("coins").ToString() + " $";
                PlayerPrefs.DeleteKey("state");
                SoundManager.Instance.soundEffects = false;
                StopCoroutine(SoundManager.Instance._sounds());
                SoundManager.Instance._audioSource.mute = true;
                if (flag)
                {
                    AdsManager.Instance.ShowInterstitial();
                    flag = !flag;
                }
                break;
        }
    }
}
