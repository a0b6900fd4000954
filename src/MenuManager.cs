/*
 * Runs the main menu: each button method turns one panel on and the others off, and several also
 * ask AdsManager for an ad. Settings persist through PlayerPrefs: sensitivity under "sensit",
 * sound under "vol", and the chosen category as four flags that the category methods keep to one
 * set at a time. Categories reads those flags when the level scene wakes. Start shows lock images
 * for levels past the saved unlock counts, and Update rewrites the coin labels and sensitivity
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MenuManager : MonoBehaviour
{
    public GameObject menupanel;

    public GameObject exitpanel;
	public GameObject levelpanelForest;
	public GameObject levelpanelDesert;
	public GameObject levelpanelSnow;
    public GameObject SettingsPanel;
    public GameObject CategoryPanel;
    public GameObject storePanel;
    public GameObject helpPanel;
    public GameObject shopPanel;
    /// <summary>
    /// Indexed by level number from 0; Start shows the lock on every entry from the saved unlock
    /// count onward.
    /// </summary>
    public GameObject[] lockimg;
	public GameObject[] DesertLockImg;
	public GameObject[] SnowLockImg;

    AudioSource Audio;

    public GameObject loadpanel0;
    public GameObject   desertLockImg;
    
    public GameObject NoAdsAvailableImg;

    public GameObject CoinsAwardImg;

    public GameObject DesrtLckDiag;

    public Text sensitivityText;
    
    public Text totalCash;

    public Text TotalCashMain;

    public Text TotalCashLevel;

    public Text totalCashDesert;

    public Text totalCashForest;

     public Text totalCashSnow;

    /// <summary>
    /// This default is used only on first run; Start then replaces it with the saved value.
    /// </summary>
    int Sensitivity = 2;
    public static MenuManager instance;
    // Use this for initialization
    void Awake()
    {
        instance = this;

    }


    void Start()
    {
        // The "sen" flag records that a default was written, so the first launch saves 2 and later
        // launches keep the player's choice; a key never saved reads as 0.
        if(PlayerPrefs.GetInt("sen")==0)
            { PlayerPrefs.SetInt("sensit", Sensitivity);
			PlayerPrefs.SetInt ("sen", 1);
            }
        Sensitivity = PlayerPrefs.GetInt("sensit");

      
        
        menupanel.SetActive(true);
        exitpanel.SetActive(false);
		levelpanelForest.SetActive(false);
        levelpanelDesert.SetActive(false);
		// Example: with UnlockedLevel 3 and 10 lock images, entries 3 through 9 are shown and 0
		// through 2 keep their scene state. A count at or above the array length shows none.
		for (int a = PlayerPrefs.GetInt("UnlockedLevel"); a < lockimg.Length; a++) {
			lockimg [a].SetActive (true);
		}
		for (int a = PlayerPrefs.GetInt("DesertUnlockedLevel"); a < DesertLockImg.Length; a++) {
			DesertLockImg [a].SetActive (true);
		}
		for (int a = PlayerPrefs.GetInt("SnowUnlockedLevels"); a < SnowLockImg.Length; a++) {
			SnowLockImg [a].SetActive (true);


		}
        AdsManager.Instance.ShowInterstitial();

    }
   
    void Update()
    {
        // Coins are read from PlayerPrefs each frame, so any code that saves "coins" updates every
        // label without a separate refresh call.
        totalCash.text = PlayerPrefs.GetInt("coins") + " $";

        TotalCashMain.text = PlayerPrefs.GetInt("coins") + " $";
        TotalCashLevel.text = PlayerPrefs.GetInt("coins") + " $";
		totalCashDesert.text = PlayerPrefs.GetInt("coins") + " $";
        totalCashForest.text = PlayerPrefs.GetInt("coins") + " $";
        totalCashSnow.text = PlayerPrefs.GetInt("coins") + " $";
		Debug.Log (PlayerPrefs.GetInt("UnlockedLevel"));

        // Sensitivity is saved every frame, so inc and dec take effect without a separate save; dec
        // stops at 1.
        PlayerPrefs.SetInt("sensit", Sensitivity);
        // Either desert key removes the lock overlay; nothing in this class shows it again.
        if (PlayerPrefs.GetInt("desertUnlockKey1") == 1 || PlayerPrefs.GetInt("desertUnlockKey2") == 1)
        {
            desertLockImg.SetActive(false);
        }
        sensitivityText.text = Sensitivity.ToString();

      
    }
    /// <summary>
    /// Closes every other panel before showing the exit prompt; yes quits and no returns to the
    /// main menu.
    /// </summary>
    public void exit()
    {

        storePanel.SetActive(false);
        SettingsPanel.SetActive(false);
        CategoryPanel.SetActive(false);

		levelpanelDesert.SetActive (false);
		levelpanelForest.SetActive (false);
		levelpanelSnow.SetActive (false);
        menupanel.SetActive(false);
        exitpanel.SetActive(true);
       
      AdsManager.Instance.ShowHeyzappadd();
    }
    public void no()
    {

        menupanel.SetActive(true);
        exitpanel.SetActive(false);
    }
    public void yes()
    {
        // Application.Quit does nothing when running in the Unity editor, so this only takes
        // effect in a build.
        Application.Quit();
        
    }

	/// <summary>
	/// Hides all three level lists, whichever one was open, and returns to the category screen.
	/// </summary>
	public void LevelPanelBack()
	{
		
		CategoryPanel.SetActive(true);
	
		levelpanelForest.SetActive (false);
		levelpanelDesert.SetActive (false);
		levelpanelSnow.SetActive (false);

        
	}
    public void SettingPanelBack()
    {

        
        menupanel.SetActive(true);
           
        SettingsPanel.SetActive(false);
    
       

    }
    public void Menuplaypressed()
    {

      
		levelpanelDesert.SetActive (false);
		levelpanelForest.SetActive (false);
		levelpanelSnow.SetActive (false);

		exitpanel.SetActive (false);
		SettingsPanel.SetActive(false);
	    storePanel.SetActive(false);
        menupanel.SetActive(false);
        CategoryPanel.SetActive(true);
        AdsManager.Instance.ShowInterstitial();

    }
    public void CategBack()
    {

        menupanel.SetActive(true);
	
        CategoryPanel.SetActive(false);
       
    }
    public void Settings()
    {
        storePanel.SetActive(false);
        exitpanel.SetActive(false);
        CategoryPanel.SetActive(false);
		levelpanelDesert.SetActive (false);
		levelpanelForest.SetActive (false);
		levelpanelSnow.SetActive (false);
        menupanel.SetActive(false);
		SettingsPanel.SetActive(true);
        AdsManager.Instance.ShowInterstitial();
    }
    public void level(int level)
    {

        // Time.timeScale is global and survives scene loads, so it is reset to 1 here so the level
        // cannot start slowed or stopped. The scene is then loaded by build index behind the
        // loading panel.
        Time.timeScale = 1;
		loadpanel0.SetActive (true);
		Application.LoadLevel(level);
    }
    public void store()
    {
   
		exitpanel.SetActive (false);
		SettingsPanel.SetActive(false);
		CategoryPanel.SetActive(false);
		levelpanelDesert.SetActive (false);
		levelpanelForest.SetActive (false);
		levelpanelSnow.SetActive (false);
        menupanel.SetActive(false);
		storePanel.SetActive(true);
        AdsManager.Instance.ShowInterstitial();
    }
    public void storeBack()
    {

		storePanel.SetActive (false);
		menupanel.SetActive (true);
    }

    public void forest()
    {
        levelpanelForest.SetActive(true);
        CategoryPanel.SetActive(false);
        // Each category method saves its own flag as 1 and the other three as 0, so Categories
        // sees exactly one choice in the next scene.
        PlayerPrefs.SetInt("forest", 1);
        PlayerPrefs.SetInt("desert",0);
        PlayerPrefs.SetInt("snow",0);
        PlayerPrefs.SetInt("night",0);
        AdsManager.Instance.ShowUnityAdd();
    }
    public void desert()
    {
        CategoryPanel.SetActive(false);
        levelpanelDesert.SetActive(true);
        PlayerPrefs.SetInt("desert", 1);
        PlayerPrefs.SetInt("forest", 0);
        PlayerPrefs.SetInt("snow", 0);
        PlayerPrefs.SetInt("night", 0);
        AdsManager.Instance.ShowUnityAdd();
	}
	public void snow()
	{
		CategoryPanel.SetActive(false);
		levelpanelSnow.SetActive(true);
		PlayerPrefs.SetInt("snow", 1);
		PlayerPrefs.SetInt("night", 0);
		PlayerPrefs.SetInt("forest", 0);
		PlayerPrefs.SetInt("desert", 0);
		AdsManager.Instance.ShowUnityAdd();
	}
	public void night()
	{
		CategoryPanel.SetActive(false);
		// Night opens the desert level list but saves the night flag, for which Categories shows
		// terrain 0.
		levelpanelDesert.SetActive(true);
		PlayerPrefs.SetInt("snow", 0);
		PlayerPrefs.SetInt("night", 1);
		PlayerPrefs.SetInt("forest",0);
        PlayerPrefs.SetInt("desert", 0);
		AdsManager.Instance.ShowUnityAdd();
	}
	public void soundoff()
    {
      // Volume is saved as 1 for off and 0 for on, which SoundManager also reads as never chosen.
      PlayerPrefs.SetInt("vol",1);
    }
    public void soundOn()
    {
      PlayerPrefs.SetInt("vol", 0);
    }
public void inc()
    {
        // There is no upper limit; Update saves and displays the new value on the next frame.
        Sensitivity++;
        
    }
    public void dec()
    {
        if (Sensitivity > 1)
            Sensitivity--;
      
    }
   
	public void Coinsrewardedvideo()
	{
		// The "coinRew" flag is already stored when ShowRewardedAd runs.
		PlayerPrefs.SetInt("coinRew", 1);
        AdsManager.Instance.ShowRewardedAd();
    }
   
    public void HelpBack()
    {

        helpPanel.SetActive(false);
    }
    public void Help()
    {
        helpPanel.SetActive(true);
    }
    public void Shop()
    {
        // Unlike store, this opens on top of the current panels without hiding any; Help does the
        // same with its panel.
        shopPanel.SetActive(true);
        AdsManager.Instance.ShowInterstitial();
    }
    public void ShopBack()
    {
        shopPanel.SetActive(false);
    }

    public void desertLock()
    {
        // Only opens the dialog; the lock overlay itself follows the desert keys checked in
        // Update.
        DesrtLckDiag.SetActive(true);
    }

    public void Links(string URL)
    {
        // Opens whatever URL the button passes, using the platform's default handler.
        Application.OpenURL(URL);
    
    }
}
