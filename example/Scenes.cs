// The host's part: builds the game's scenes in code, as the engine loads them from scene files
// (which are not written here). Scene 0 is the main menu, scenes 1 to 10 share one level layout.
// Objects are named after the field that holds them; clips, sprites and materials are blank
// placeholders that carry only a name.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(int level)
    {
        if (level == 0)
            Menu();
        else
            Level(level);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, z);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject[] Objs(string name, int count, GameObject parent, bool active)
    {
        return Enumerable.Range(0, count).Select(i => Obj(name + i, parent, active)).ToArray();
    }

    static Text Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    static T Asset<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    static void Menu()
    {
        GameObject menu = Obj("Menu");
        MenuManager m = menu.AddComponent<MenuManager>();
        m.menupanel = Obj("menupanel", menu);
        m.exitpanel = Obj("exitpanel", menu, false);
        m.levelpanelForest = Obj("levelpanelForest", menu, false);
        m.levelpanelDesert = Obj("levelpanelDesert", menu, false);
        m.levelpanelSnow = Obj("levelpanelSnow", menu, false);
        m.SettingsPanel = Obj("SettingsPanel", menu, false);
        m.CategoryPanel = Obj("CategoryPanel", menu, false);
        m.helpPanel = Obj("helpPanel", menu, false);
        m.shopPanel = Obj("shopPanel", menu, false);
        m.storePanel = Obj("storePanel", menu, false);
        m.lockimg = Objs("lockimg", 9, m.levelpanelForest, false);
        m.DesertLockImg = Objs("DesertLockImg", 9, m.levelpanelDesert, false);
        m.SnowLockImg = Objs("SnowLockImg", 9, m.levelpanelSnow, false);
        m.loadpanel0 = Obj("loadpanel0", menu, false);
        m.desertLockImg = Obj("desertLockImg", m.CategoryPanel);
        m.NoAdsAvailableImg = Obj("NoAdsAvailableImg", menu, false);
        m.CoinsAwardImg = Obj("CoinsAwardImg", menu, false);
        m.DesrtLckDiag = Obj("DesrtLckDiag", m.CategoryPanel, false);
        m.sensitivityText = Label("sensitivityText", m.SettingsPanel);
        m.totalCash = Label("totalCash", m.storePanel);
        m.TotalCashMain = Label("TotalCashMain", m.menupanel);
        m.TotalCashLevel = Label("TotalCashLevel", m.CategoryPanel);
        m.totalCashDesert = Label("totalCashDesert", m.levelpanelDesert);
        m.totalCashForest = Label("totalCashForest", m.levelpanelForest);
        m.totalCashSnow = Label("totalCashSnow", m.levelpanelSnow);

        Store s = m.storePanel.AddComponent<Store>();
        s.buy = Objs("buy", 8, m.storePanel, true);
        s.equip = Objs("equip", 8, m.storePanel, false);
        s.Equipped = Objs("Equipped", 8, m.storePanel, false);
        s.Unequip = Objs("Unequip", 8, m.storePanel, false);
        s.selectedImgs = Objs("selectedImgs", 9, m.storePanel, false);
        s.gunSpec = Obj("gunSpec", m.storePanel);
        s.gunSpec.AddComponent<Image>();
        s.gunSpecImages = Enumerable.Range(0, 9).Select(i => Asset<Sprite>("gunSpecImages" + i)).ToArray();
        s.notEnoughCoinsImg = Obj("notEnoughCoinsImg", m.storePanel, false);

        GameObject sound = Sound();
        SoundManager sm = sound.GetComponent<SoundManager>();
        sm.btnOn = Obj("btnOn", sound);
        sm.BtnOff = Obj("BtnOff", sound, false);
        Obj("Ads").AddComponent<AdsManager>();
    }

    static GameObject Sound()
    {
        GameObject sound = Obj("Sound");
        SoundManager sm = sound.AddComponent<SoundManager>();
        sm._audioSource = sound.AddComponent<AudioSource>();
        sm._audioClips = Enumerable.Range(0, 6).Select(i => Asset<AudioClip>("_audioClips" + i)).ToArray();
        return sound;
    }

    static void Level(int level)
    {
        GameObject manager = Obj("GameManager");
        gameManager gm = manager.AddComponent<gameManager>();
        gm.winpanel = Obj("winpanel", manager, false);
        gm.losepanel = Obj("losepanel", manager, false);
        gm.pausePanel = Obj("pausePanel", manager, false);
        gm.CfUi = Obj("CfUi", manager);
        gm.winPanelheadShotTxt = Label("winPanelheadShotTxt", gm.winpanel);
        gm.WinTotalCoins = Label("WinTotalCoins", gm.winpanel);
        gm.LosePanelheadShotTxt = Label("LosePanelheadShotTxt", gm.losepanel);
        gm.loseTotalCoins = Label("loseTotalCoins", gm.losepanel);

        GameObject results = Obj("Results");
        AnimationEvents r = results.AddComponent<AnimationEvents>();
        r.cam = Obj("cam", results);
        r.cam.AddComponent<AudioSource>();
        r._AudioClip = Asset<AudioClip>("_AudioClip");
        r.winPanelAnim = gm.winpanel.AddComponent<Animator>();
        r.LosePanelAnimator = gm.losepanel.AddComponent<Animator>();

        GameObject terrains = Obj("Terrains");
        terrains.AddComponent<Categories>()._terrains = new[] { Obj("Forest", terrains), Obj("Desert", terrains, false), Obj("Snow", terrains, false) };
        Obj("Sky").AddComponent<desert>().sky = Asset<Material>("sky");

        GameObject music = Obj("Music");
        CategoryConversion cc = music.AddComponent<CategoryConversion>();
        cc._audioSource = music.AddComponent<AudioSource>();
        cc._audioClip = Asset<AudioClip>("_audioClip");
        cc.fenc = Asset<Material>("fenc");
        if (level == 4 || level == 7 || level == 9 || level == 10)
        {
            foreach (GameObject fence in Objs("Fence", 69, music, true))
            {
                fence.tag = "Fence";
                fence.AddComponent<Renderer>().material = Asset<Material>("wood");
            }
        }
        Sound();
        Obj("Ads").AddComponent<AdsManager>();
        GameObject ui = Obj("UI");
        ui.AddComponent<uimanager>().waveTwo = Obj("waveTwo", ui, false);
        Obj("WaveOne").AddComponent<AnimationEvents>().waveTwo = true;
        GameObject headShotImg = Obj("HeadShotImg", null, false);
        headShotImg.AddComponent<AnimationEvents>();

        // The player stands still at the origin, its position 1.5 above the ground.
        GameObject player = Obj("Player");
        player.transform.position = new Vector3(0, 1.5f, 0);
        player.tag = "Player";
        player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
        player.AddComponent<vp_DamageHandler>().CurrentHealth = 100;
        player.AddComponent<vp_Inventory>();
        GameObject bloodScreen = Obj("BloodScreen", player, false);

        // The guard patrols along z = 20 and takes cover in front of the player.
        GameObject guard = Obj("Guard", null, true, 0, 20);
        guard.AddComponent<Collider>().size = new Vector3(1, 2, 1);
        UFPS_EnemyAI ai = guard.AddComponent<UFPS_EnemyAI>();
        ai.patrol = true;
        ai.WalkBool = true;
        ai.walkSpeed = 2;
        ai.walkAnim = "Walk";
        ai.RunAnim = "Run";
        ai.CrwlAnim = "Crawl";
        ai.ShootAnim = "Shoot";
        ai.IdleAnim = "Idle";
        ai.player = player;
        ai.patrolPoints = new[] { Obj("GuardPoint0", null, true, 8, 20), Obj("GuardPoint1", null, true, -8, 20) };
        ai.EnemyCoverPoint = new[] { Obj("GuardCover0", null, true, 4, 12), Obj("GuardCover1", null, true, -4, 12) };
        guard.AddComponent<Animator>();
        guard.AddComponent<AudioSource>();
        ai._audioClip = Asset<AudioClip>("_audioClip");
        guard.AddComponent<EnemyDamage>().CurrentHealth = 5;
        Obj("Head", guard, true, 0, 20).AddComponent<headShot>().headShotImg = headShotImg;
        GameObject hitter = Obj("Hitter", guard, true, 0, 20);
        hitter.transform.position = new Vector3(0, 0.5f, 20);
        hitter.AddComponent<rayCastHitter>();
        ai.muzzle = Obj("Muzzle", guard, false, 0, 20);

        GameObject inventory = Obj("Inventory");
        InventorySystem inv = inventory.AddComponent<InventorySystem>();
        inv.Amount = 30;
        string[] banks = { "Grenade", "AGU", "UZ", "UMG", "MachineGun", "HeavySniper", "SC", "SVDsniper" };
        typeof(InventorySystem).GetField("m_Item", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(inv,
            banks.Select(b => new InventorySystem.ItemSection { Type = Asset<vp_UnitBankType>(b) }).ToArray());

        // The soldier runs from the east to a point beside the player.
        GameObject soldier = Obj("Soldier", null, true, 20, -10);
        soldier.AddComponent<CharacterController>();
        soldier.AddComponent<Animation>();
        Enemy e = soldier.AddComponent<Enemy>();
        e.target = Obj("target", null, true, 3, -3);
        e.player = player;
        e.muzzle = Obj("muzzle", soldier, false, 20, -10);
        e.BloodScreen = bloodScreen;
        e.RunFirePose = "RunFire";
        e.IdlePose = "Idle";

        // The patroller walks four waypoints to the west; the last one leads within listenDistance.
        GameObject patroller = Obj("Patroller", null, true, -25, 0);
        patroller.transform.position = new Vector3(-25, 1.5f, 0);
        patroller.AddComponent<Animator>();
        GameObject controller = Obj("PatrollerController", patroller, true, -25, 0);
        controller.AddComponent<CharacterController>();
        EnemyAI p = controller.AddComponent<EnemyAI>();
        p.Player = player.transform;
        p.Myself = patroller.transform;
        p.wayPoints = new[] { Obj("wayPoints0", null, true, -25, 6), Obj("wayPoints1", null, true, -31, 6),
            Obj("wayPoints2", null, true, -31, 0), Obj("wayPoints3", null, true, -15, 0) };
        p.patrol = true;
        p.canSeePlayer = true;
        p.RunPose = "Run";
        p.WalkPose = "Walk";
        p.Death = "Death";
        p.AttackPose = "Attack";
        // A wall beside the player hides it from the patroller, which wakes by listening.
        Obj("Wall", null, true, -3, 0).AddComponent<Collider>().size = new Vector3(1, 4, 4);

        GameObject walker = Obj("Walker", null, true, 10, -25);
        walker.AddComponent<Animation>();
        PatrolBehavior1 w = walker.AddComponent<PatrolBehavior1>();
        w.patrolPoints = new[] { Obj("WalkerPoint0", null, true, 10, -35).transform, Obj("WalkerPoint1", null, true, 10, -15).transform };
        w.animation1 = true;
        w.lvl2 = level == 2;
        w.lvl2Alrm = Obj("lvl2Alrm", null, false);

        Obj("Ragdoll").AddComponent<DestroyRagDoll>();
    }
}
