// The scene table: one short method per scene that creates the root objects and adds the game's components
// as the scene holds them (scenes are not written; what their prefabs hold the engine stand-in fills with blanks).
// Prefab assets live under an inactive "prefabs" root of the scene, so they never run and Instantiate copies them.
using System.Linq;
using AntiaddicitonStystem;
using AntiaddicitonStystem.Ui;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        UnityHost.RegisterScene(0, "logo", Logo);
        UnityHost.RegisterScene(1, "loading", Loading);
        UnityHost.RegisterScene(2, "memu 2", Menu);
        UnityHost.RegisterScene(3, "game", Game);
        UnityHost.RegisterScene(4, "ZhiNian", ZhiNian);
        UnityHost.RegisterScene(5, "WangNian", WangNian);
        UnityHost.RegisterScene(6, "TanNian", TanNian);
        UnityHost.RegisterScene(7, "HenNian", HenNian);
        UnityHost.RegisterScene(8, "ChenNian", ChenNian);
    }

    // ---------- scenes 0 and 1 ----------

    static void Logo()
    {
        Root("logo").AddComponent<logo_script>();
    }

    // loadscence keeps its object (with the save, settings, cloud save and ad listener) for the whole run
    static void Loading()
    {
        GameObject load = Root("loadscence");
        load.AddComponent<NativeMedia>();
        load.AddComponent<GameSetting>();
        load.AddComponent<loadscence>();
        load.AddComponent<AnysdkAds>();
        Root("InitGame").AddComponent<InitGame>();
    }

    // ---------- scene 2: the menu ----------

    static void Menu()
    {
        Prefabs();
        GameObject cam = Root("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        Uimanager ui = cam.AddComponent<Uimanager>();
        cam.AddComponent<ClearNativeScore>();
        Add<levelButton>(cam, "levelButton");

        GameObject canvas = Root("Canvas");
        ui.uiMenu = Child(canvas, "uiMenu");
        ui.playerchoose = Child(canvas, "playerchoose", false);
        ui.playerMemu = Child(canvas, "playerMemu", false);
        ui.fuwenMemu = Child(canvas, "fuwenMemu", false);
        ui.makeFuwenMemu = Child(canvas, "makeFuwenMemu", false);
        ui.WeaponMenu = Child(canvas, "WeaponMenu", false);
        ui.playModleMenu = Popup<UiMenu>(canvas, "playModleMenu");
        ui.KeZhanPage = Popup<UiMenu>(canvas, "KeZhanPage");
        ui.mBindPage = Popup<UiMenu>(canvas, "mBindPage");
        // its pages: the bound account's page, the bind form (account, password, the answer's tip)
        Label(Child(ui.mBindPage, "account"), "title").text = "星河客栈";
        GameObject bindForm = Child(ui.mBindPage, "bind");
        Label(bindForm, "title").text = "绑定账号";
        ui.mAccount = Add<InputField>(bindForm, "account");
        ui.mPassword = Add<InputField>(bindForm, "password");
        ui.mBindTip = Label(bindForm, "tip");
        ui.NewYearPanel = Popup<UiMenu>(canvas, "NewYearPanel");
        ui.TipMenu = Popup<UiMenu>(canvas, "TipMenu");
        // the shop: two pages of hunhuo packs and the player's hunhuo
        ui.shopMemu = Child(canvas, "shopMemu", false);
        ui.iap_page01 = Child(ui.shopMemu, "iap_page01");
        ui.iap_page02 = Child(ui.shopMemu, "iap_page02", false);
        ui.iaphunhuonum = Label(ui.shopMemu, "iaphunhuonum");
        ui.tipPanel = Popup<TipPanel>(canvas, "tipPanel");
        ui.bossTip = Popup<TipPanel>(canvas, "bossTip");
        // the boss mode's words (hidden labels the code copies): cool-down time, the quick refresh, too little hunhuo
        foreach ((Text word, string text) in new[] { (ui.hour, "小时"), (ui.minute, "分钟"), (ui.mFyFreeBoss, "后刷新BOSS"),
            (ui.mFyUpdateBoss, "后更换BOSS"), (ui.mKuaiSUShuaBoss, "BOSS已狩猎，花3000魂火立即刷新"), (ui.mFyHunHuoBuZu, "魂火不足3000") })
        {
            word.text = text;
            word.gameObject.SetActive(false);
        }
        ui.helpMenu = Popup<TipPanel>(canvas, "helpMenu");
        ui.GongGao = Popup<TipPanel>(canvas, "GongGao");
        ui.WeaponMenu.AddComponent<UiRoleMove>();
        ui.DiffcultyAnim = Child(canvas, "DiffcultyAnim");
        ui.DiffcultyAnim.AddComponent<UiDifficulty>();
        Label(ui.DiffcultyAnim, "text");
        ui.mNewYearFontUi = Child(canvas, "mNewYearFontUi");
        for (int i = 1; i <= 4; i++)
        {
            Label(Child(ui.mNewYearFontUi, "word0" + i), "text");
        }
        ui.mNewWordPosArrary = new Vector3[4];
        ui.nanDuXuanZhongColor = new[] { Color.white, Color.yellow };
        ui.nanDuTogoole = Difficulties(ui.playModleMenu);
        // the names of the skin bonuses; a bonus reads "name" + "x" + factor and the code finds it by name
        ui.text_SkinNrmal = Labels(ui.playerMemu, "生命上限", "生命恢复", "穿梭数量", "无敌时间", "技能恢复");
        ui.text_SkinSkill = Labels(ui.playerMemu, "白刃技能", "刀狂技能", "血姬技能");
        // a skin's four attributes: the two rolled bonuses, then its two main attributes
        ui.skinValue = Child(ui.playerMemu, "skinValue");
        Label(ui.skinValue, "bonus1");
        Label(ui.skinValue, "bonus2");
        ui.skinZhuShuXing01 = Label(ui.skinValue, "skinZhuShuXing01");
        ui.skinZhuShuXing02 = Label(ui.skinValue, "skinZhuShuXing02");
        // the skin page's next / last buttons (GameSetting wires them per character), the two "re-roll this bonus"
        // toggles and the words of the too-few-fragments tip
        ui.button_nextSkin = Add<Button>(ui.playerMemu, "nextSkin");
        ui.button_lastSkin = Add<Button>(ui.playerMemu, "lastSkin");
        ui.baoliu1Toggle = Switch(ui.playerMemu, "baoliu1", () => { });
        ui.baoliu2Toggle = Switch(ui.playerMemu, "baoliu2", () => { });
        ui.meiYouZuGouPiFuSuiPian_text = Label(ui.playerMemu, "meiYouZuGouPiFuSuiPian", false);
        ui.meiYouZuGouPiFuSuiPian_text.text = "皮肤碎片不足";
        // the settings page: each toggle (music off, sound off, left hand, screen effects off) calls its switch
        ui.SettingMemu = Child(canvas, "SettingMemu", false);
        ui.BgmmusicT = Switch(ui.SettingMemu, "BgmmusicT", ui.BGMMusicSwitch);
        ui.soundeffectT = Switch(ui.SettingMemu, "soundeffectT", ui.SoundEffectSwitch);
        ui.fanzhuanT = Switch(ui.SettingMemu, "fanzhuanT", ui.Handedness);
        ui.ScreenEffectT = Switch(ui.SettingMemu, "ScreenEffectT", ui.ClosedScreenSwitch);
        ui.backgroundcolor = new[] { Color.white, Color.red, Color.blue };
        ui.paihanglist.Clear();

        // leaderboard: rows are made from paihangpre (rank, name, score, role)
        ui.paihangpre = Prefab("paihangpre");
        ui.paihangpre.AddComponent<Image>();
        foreach (string column in new[] { "rank", "name", "score", "role" })
        {
            Label(ui.paihangpre, column);
        }
        // the rank menus: title, the tab names (endless, 100 s), the player's rank, the rows in the scroll view
        ui.RankMenu = Child(canvas, "RankMenu", false);
        ui.rankTitle_Text = Label(ui.RankMenu, "title");
        ui.jiXianRank = Labels(ui.RankMenu, "极限排行")[0];
        ui.jiSuRank = Labels(ui.RankMenu, "极速排行")[0];
        ui.mypaihangnum = Label(ui.RankMenu, "myRank");
        rankscroll scroll = Add<rankscroll>(ui.RankMenu, "Scroll View");
        scroll.prefab_item = ui.paihangpre;
        scroll.scroRect = scroll.gameObject.AddComponent<ScrollRect>();
        ui.paihangmemu = Child(scroll.gameObject, "Content");
        ui.RankMenuXueLian = Child(canvas, "RankMenuXueLian", false);
        ui.rankTitleXueLian_Text = Label(ui.RankMenuXueLian, "title");
        ui.mypaihangnumXueLian = Label(ui.RankMenuXueLian, "myRank");
        ui.paihangmemuXueLian = Child(ui.RankMenuXueLian, "Content");
        // the name menus: a name field each
        ui.CreatUserMenu = Child(canvas, "CreatUserMenu", false);
        Label(ui.CreatUserMenu, "title").text = "创建用户";
        ui.input_username = Add<InputField>(ui.CreatUserMenu, "name");
        ui.CreatUserMenuXueLian = Child(canvas, "CreatUserMenuXueLian", false);
        Label(ui.CreatUserMenuXueLian, "title").text = "创建用户";
        ui.xuelianinput_username = Add<InputField>(ui.CreatUserMenuXueLian, "name");

        FuWen(ui);
        Weapons(ui);
        // the achievement menu: achievements done, honour, a row per task (taskPanel); the completion tip
        ui.achievementmemu = Child(canvas, "achievementmemu", false).AddComponent<Animator>();
        ui.textcompletetask = Label(ui.achievementmemu.gameObject, "completetask");
        ui.honortext = Label(ui.achievementmemu.gameObject, "honor");
        taskManager tasks = Root("taskManager").AddComponent<taskManager>();
        tasks.taskPanel = Child(ui.achievementmemu.gameObject, "taskPanel").transform;
        tasks.achTipText = Label(canvas, "achTip", false);

        // the privacy view, shown by its controller while the player is not verified
        GameObject aas = Root("Antiaddiciton");
        aas.AddComponent<AntiaddicitonController>();
        AntiaddicitonUiController aasUi = aas.AddComponent<AntiaddicitonUiController>();
        // the view: its title, the OK button, the policy's scroll bar (a scroll view starts at the top, 1)
        GameObject yszc = Child(canvas, "YszcView", false);
        Label(yszc, "title").text = "隐私政策";
        Add<Button>(yszc, "Button").gameObject.AddComponent<Image>();
        Add<Scrollbar>(Child(yszc, "Image"), "Scrollbar Vertical").value = 1f;
        aasUi.mYszcView = yszc.AddComponent<UiYszcView>();
        aasUi.mTipText = Label(canvas, "aasTip", false);
    }

    // the five difficulty toggles (下忍, 中忍, 上忍, 教程, 100s) form a toggle group: switching one on switches the
    // others off; a new player finds the tutorial on
    static Toggle[] Difficulties(GameObject menu)
    {
        Toggle[] toggles = new[] { "xiaren", "zhongren", "shangren", "jiaocheng", "100s" }.Select(n => Add<Toggle>(menu, n)).ToArray();
        foreach (Toggle toggle in toggles)
        {
            Label(toggle.gameObject, "Label");
            Add<ParticleSystem>(toggle.gameObject, "effect");
            toggle.isOn = false;
            toggle.onValueChanged.AddListener(on =>
            {
                foreach (Toggle other in toggles.Where(t => on && t != toggle))
                {
                    other.isOn = false;
                }
            });
        }
        toggles[3].isOn = true;
        return toggles;
    }

    // runes: the bag (tagged fuwentiao), three slots per character, the rune button prefab, the drawing canvas
    static void FuWen(Uimanager ui)
    {
        myfuwen fw = Root("myfuwen").AddComponent<myfuwen>();
        ui.fuwentiao = Child(ui.fuwenMemu.transform.parent.gameObject, "fuwentiao", false);
        ui.fuwentiao.tag = "fuwentiao";
        fw.fuwenpanel = ui.fuwentiao;
        fw.fuwenPrefab = Prefab("fuwen");
        fw.fuwenPrefab.AddComponent<Image>();
        fw.fuwenPrefab.AddComponent<Button>();
        fw.fuwenPrefab.AddComponent<fuwenbtn>();
        fw.player0fuwenMemu = ui.bairenfuwen = RuneSlots(ui.fuwenMemu, "bairenfuwen");
        fw.player1fuwenMemu = ui.daokuangfuwen = RuneSlots(ui.fuwenMemu, "daokuangfuwen");
        fw.player2fuwenMemu = ui.xuejifuwen = RuneSlots(ui.fuwenMemu, "xuejifuwen");
        fw.playerfuwenNum = new int[3];
        fw.player1fuwenNum = new int[3];
        fw.player2fuwenNum = new int[3];
        fw.chagua = new[] { fw.player0fuwenMemu, fw.player1fuwenMemu, fw.player2fuwenMemu }
            .SelectMany(slots => slots.transform.Cast<Transform>().Select(slot => slot.GetChild(3).gameObject)).ToArray();
        Labels(fw.manfuwenMemu = Child(ui.makeFuwenMemu, "manfuwenMemu", false), "符文已满");
        // the too-little-hunhuo pop-up, shown over any page (runes and weapons)
        fw.hunhuobuzuMemu = Child(ui.makeFuwenMemu.transform.parent.gameObject, "hunhuobuzuMemu", false);
        Labels(fw.hunhuobuzuMemu, "魂火不足");
        fw.fuwenshowmemu = Child(ui.makeFuwenMemu, "fuwenshowmemu", false);
        fw.destoryFuWenMemu = Child(ui.fuwenMemu, "destoryFuWenMemu", false);
        Labels(ui.fuwenDefeatMemu = Child(ui.makeFuwenMemu, "fuwenDefeatMemu", false), "符文制作失败");
        // the names of the rune effects (life, life recovery, scrolls, invincibility, the three skills, skill recovery);
        // a rune reads "name" + "+" + value and the code finds its effect by name
        fw.FWdes = Labels(ui.makeFuwenMemu, "生命上限", "生命恢复", "穿梭数量", "无敌时间", "白刃技能", "刀狂技能", "血姬技能", "技能恢复");
        fw.showfuwen.Clear();
        fw.mytestfywen.Clear();
        fw.fwnumber.Clear();

        GameObject paint = Child(ui.makeFuwenMemu, "paint");
        paint.AddComponent<MyPaint>().timers = new System.Collections.Generic.List<float>(new float[8]);  // one per trigger zone
        paint.AddComponent<myscreenphoto>();
    }

    // a character's rune slots; an empty slot holds: slot image, rune text, frame, remove button ("chagua")
    static GameObject RuneSlots(GameObject parent, string name)
    {
        GameObject slots = Child(parent, name, false);
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = Child(slots, "slot" + i);
            Child(slot, "slot").AddComponent<Image>();
            Label(slot, "des");
            Child(slot, "frame");
            Child(slot, "chagua", false);
        }
        return slots;
    }

    // weapons: the summon page's models (weaponMove), the drawn cards (weaponSelectUi), the list items (weaponItem)
    static void Weapons(Uimanager ui)
    {
        GameObject manager = Root("weaponUiManager");
        weaponUiManager wu = manager.AddComponent<weaponUiManager>();
        manager.AddComponent<ResManagerWeapon>();
        MyWeaponGM gm = Root("MyWeaponGM").AddComponent<MyWeaponGM>();
        gm.weaponuiManager = wu;
        gm.selectWeapons = new System.Collections.Generic.List<GameObject>();
        gm.weaponItems = new System.Collections.Generic.List<weaponItem>();
        wu.ZYHandeChild = new System.Collections.Generic.List<GameObject>();

        // the weapon menu's pages: the role lists, the summon page with its models (weapon k has id k and type k - 1,
        // 0-8; model 0 is the hand's own and is never drawn) and the chosen weapon's model on show, the drawn cards
        wu.weaponsPage = Child(ui.WeaponMenu, "weaponsPage");
        wu.changeRolePage = Child(ui.WeaponMenu, "changeRolePage");
        wu.ZhaoYuPage = Child(ui.WeaponMenu, "ZhaoYuPage", false);
        wu.showWeaponModelPage = Child(wu.ZhaoYuPage, "showWeaponModelPage", false);
        wu.hunHuoNum = Label(wu.ZhaoYuPage, "hunHuoNum");
        wu.SelectWeaponPage = Child(ui.WeaponMenu, "SelectWeaponPage", false);
        Child(wu.SelectWeaponPage, "Panel");
        wu.WeaponPlayerDes = Label(wu.SelectWeaponPage, "WeaponPlayerDes", false);
        wu.getNewWeaponPage = Child(wu.SelectWeaponPage, "getNewWeaponPage", false);
        Text[] des = Labels(Child(ui.WeaponMenu, "des", false), "白刃的武器", "刀狂的武器", "血姬的武器");
        (wu.weaponBaiRenDes, wu.weaponDaoKuangDes, wu.weaponXueJiDes) = (des[0], des[1], des[2]);
        // the property page: the weapon's stats; the candidate's (…Instead) on selectWeaponMenu
        wu.propertyMenu = Popup<UiMenu>(ui.WeaponMenu, "propertyMenu");
        wu.selectWeaponMenu = Child(wu.propertyMenu, "selectWeaponMenu", false);
        GameObject p = wu.propertyMenu, s = wu.selectWeaponMenu;
        (wu.Atk, wu.Crit, wu.CritAtk, wu.ComboAtk) = (Stat(p, "Atk"), Stat(p, "Crit"), Stat(p, "CritAtk"), Stat(p, "ComboAtk"));
        (wu.m100Atk, wu.m1000Atk, wu.score) = (Stat(p, "m100Atk"), Stat(p, "m1000Atk"), Stat(p, "score"));
        (wu.AtkInstead, wu.CritInstead, wu.CritAtkInstead, wu.ComboAtkInstead) = (Stat(s, "Atk"), Stat(s, "Crit"), Stat(s, "CritAtk"), Stat(s, "ComboAtk"));
        (wu.m100AtkInstead, wu.m1000AtkInstead, wu.scoreInstead) = (Stat(s, "m100Atk"), Stat(s, "m1000Atk"), Stat(s, "score"));
        wu.DestoryTipPage = Popup<UiMenu>(ui.WeaponMenu, "DestoryTipPage");
        Labels(wu.DestoryTipPage, "拆解武器");
        gm.weaponsModel = Enumerable.Range(0, 10).Select(k => WeaponModel(Child(wu.ZhaoYuPage, "weapon" + k + "_1", false), k)).ToList();
        weaponMove[] models = Enumerable.Range(0, 10).Select(k => WeaponModel(Prefab("weapon" + k + "_1"), k).GetComponent<weaponMove>()).ToArray();
        wu.SelectWeaponPrefab = WeaponCard(Prefab("SelectWeapon"), models);
        // the summon page's model card: its frame (child 1) holds the selection particle, each weapon it shows comes after
        Child(Child(Child(WeaponCard(Child(wu.showWeaponModelPage, "card"), models), "frame"), "select"), "selectParticle");

        GameObject item = Prefab("weaponItem");
        item.AddComponent<LoopListViewItem2>();
        item.AddComponent<Image>();
        Text equipped = Label(item, "yizhuangbei", false);
        equipped.text = "已装备";
        item.AddComponent<weaponItem>().yizhuangbei = equipped.gameObject;
        // the player's weapons, on the summon page and the wear page alike
        wu.LeftToRightDemoScript = Add<LeftToRightDemoScript>(ui.WeaponMenu, "weaponList");
        wu.LeftToRightDemoScript.mLoopListView.mItemPrefabDataList.Add(new ItemPrefabConfData { mItemPrefab = item });
        wu.horizontalGalleryDemoScript = Add<HorizontalGalleryDemoScript>(wu.changeRolePage, "roleList");
        wu.horizontalGalleryDemoScript.myTopToBottomDemoScript = Add<TopToBottomDemoScript>(wu.changeRolePage, "roleWeaponList");
    }

    // a stat row: its text, then the arrow JudgeProperty colours (the text's parent's child 1)
    static Text Stat(GameObject page, string name)
    {
        Text text = Label(Child(page, name), "text");
        Child(text.transform.parent.gameObject, "arrow").AddComponent<Image>();
        return text;
    }

    static GameObject WeaponModel(GameObject model, int k)
    {
        weaponMove move = model.AddComponent<weaponMove>();
        move.weaponId = k;
        move.weaponType = System.Math.Max(k - 1, 0);
        Child(model, "select");
        return model;
    }

    // a drawn card: its background, then the model it shows is added as child 1
    static GameObject WeaponCard(GameObject card, weaponMove[] models)
    {
        Child(card, "bg");
        card.AddComponent<weaponSelectUi>().myWeaponModel = models;
        return card;
    }

    // ---------- scene 3: the run ----------

    static void Game()
    {
        GameLayout(false);
    }

    // ---------- scenes 4-8: the bosses (scene 3's layout plus the boss and its track) ----------

    // climbs: each segment holds ten steps; the next segment is laid 13.74 higher
    static void ZhiNian()
    {
        Run run = GameLayout(true);
        Boss(run, new Vector3(0f, 16.5f, 0f), Quaternion.Euler(-90f, 0f, 0f)).isZhiNianBoss = true;
        GameObject segment = Prefab("ZhiNianFloor");
        BossFloor(run, segment, 10, new Vector3(0f, 1.374f, 0f), f => f.isZhiNianBoss = true).afloor = segment;
        BossFloor(run, Root("ZhiNianFloor"), 10, new Vector3(0f, 1.374f, 0f), f => f.isZhiNianBoss = true).afloor = segment;
    }

    // a trail laid behind the boss as it runs away along -z; WangNian's floors are 3.5 apart, so that the last one
    // lies within reach of the boss (playercontrol.CheakBoss) whatever the jumps
    static void WangNian()
    {
        Run run = GameLayout(true);
        Boss(run, new Vector3(0f, 0f, -25f), Quaternion.Euler(0f, 180f, 0f)).isWangNianBoss = true;
        Trail(run, f =>
        {
            f.isWangNianBoss = true;
            f.TanLanBossLenh = 3.5f;
        });
    }

    static void TanNian()
    {
        Run run = GameLayout(true);
        Boss(run, new Vector3(0f, 0f, -25f), Quaternion.Euler(0f, 180f, 0f)).isTanNianBoss = true;
        Trail(run, f => f.isTanNianBoss = true);
    }

    // the floors are on the boss: the player climbs on, rides it, and the boss carries the player
    static void HenNian()
    {
        Run run = GameLayout(true);
        BossManager boss = Boss(run, new Vector3(0f, 0f, 10f), Quaternion.identity);
        boss.isHenNianBoss = true;
        boss.HenNianStartPos = Child(boss.gameObject, "HenNianStartPos");
        boss.HenNianStartPos.transform.localPosition = new Vector3(0f, 0f, -8f);
        boss.HenNianFloorCreat = Add<floorcreat>(boss.gameObject, "HenNianFloor");
        Kind(run, boss.HenNianFloorCreat, f => f.isHengNianBoss = true);
        boss.HenNianFloorCreat.HenNianEnemy = Enumerable.Range(0, 5)
            .Select(i => Place(Child(boss.gameObject, "block" + i), new Vector3(0f, 0f, -8f + 2f * i))).ToList();
    }

    // the boss stays far away; floors with enemies fly at the player, each hit takes the boss's life
    static void ChenNian()
    {
        Run run = GameLayout(true);
        run.gm.isChenNianBoss = true;
        BossManager boss = Boss(run, new Vector3(0f, 0f, -200f), Quaternion.identity);
        boss.isChenNianBoss = true;
        floorcreat spawner = Add<floorcreat>(boss.gameObject, "floorSpawner");
        Kind(run, spawner, f => f.isChenNianBoss = true);
        spawner.afloor = Prefab("ChenNianFloorA");
        spawner.afloor.AddComponent<BossChenNianFloorMove>();
        spawner.bfloor = Prefab("ChenNianFloorB");
        spawner.bfloor.AddComponent<BossChenNianFloorMove>();
    }

    // ---------- the run's layout, shared by scenes 3-8 ----------

    sealed class Run
    {
        public GameManger gm;
        public GameObject ui, enemy;
    }

    static Run GameLayout(bool boss)
    {
        Prefabs();
        Run run = new Run { enemy = Enemy("enemy") };

        GameObject cam = Root("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        GameManger gm = run.gm = cam.AddComponent<GameManger>();
        cameracontrol cc = cam.AddComponent<cameracontrol>();
        cam.AddComponent<CameraFilterPack_FX_Spot>();
        cam.AddComponent<CameraFilterPack_Color_GrayScale>();
        cam.AddComponent<CameraFilterPack_Edge_Sobel>();
        cam.AddComponent<CameraFilterPack_Edge_Neon>();
        cam.AddComponent<CameraFilterPack_Drawing_BluePrint>();
        cam.AddComponent<CameraFilterPack_Edge_Golden>();
        gm.isBossScence = boss;

        // the player: a model per character (bairen, daokuang, xueji); GameManger switches on the chosen one
        GameObject player = Root("Player", "Player");
        player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        playercontrol pc = player.AddComponent<playercontrol>();
        BoxCollider body = player.AddComponent<BoxCollider>();   // the trigger that picks up the hunhuo coins in flight
        body.center = new Vector3(0f, 1f, 0f);
        body.size = new Vector3(1f, 2f, 1f);
        pc.myplayer = gm.myplayer = new[] { "bairen", "daokuang", "xueji" }.Select(n => Child(player, n, false)).ToArray();
        gm.animatorRole = pc.myplayer.Select(m => m.AddComponent<Animator>()).ToArray();
        cc.target = player;
        pc.gb_null = Prefab("kongdi", "kongdi");
        pc.daoju = new[] { "juanzhou", "blood", "wudi" }.Select(t => Prefab(t, t)).ToArray();  // pick-ups: tagged, on layer 8
        foreach (GameObject pickup in pc.daoju)
        {
            pickup.layer = 8;
        }
        pc.atkUi = Prefab("atkUi");
        pc.atkUi.AddComponent<AtkUi>();
        // a skin's trail: four materials, given the textures tuoweis[offset .. offset + 3] (offsets 0-24 by skin)
        pc.currenttuowei = Enumerable.Range(0, 4).Select(i => new Material { name = "tuowei" + i }).ToArray();
        pc.tuoweis = Enumerable.Range(0, 28).Select(i => new Texture { name = "tuowei" + i }).ToArray();
        pc.slider_color = new[] { Color.red, Color.white, Color.yellow, Color.green };

        // enemies, pick-ups, reward and the levels' floors
        gm.enemy = run.enemy;
        gm.enemyNianShou = Enemy("enemyNianShou");
        gm.rewardCoin = Prefab("rewardCoin", "reward");           // a hunhuo coin on the flight curve
        gm.rewardCoin.AddComponent<BoxCollider>();
        gm.achievements = Prefab("achievement");
        gm.achievements.AddComponent<showachievement>();
        gm.cloudlist.Clear();
        if (!boss)
        {
            gm.gamelevel = Levels(run.enemy);
        }
        gm.Skycolor = Enumerable.Range(0, 13).Select(i => new Color(0.5f, 0.8f, 1f - i / 13f)).ToArray();
        gm.lightAmbient = gm.Skycolor.ToArray();

        // the UI: in-game menu, life bars, game over, pause countdown, first-time pop-ups
        GameObject ui = run.ui = Root("Canvas");
        GameObject menu = gm.gamememu = Child(ui, "gamememu");
        gm.qiehuanchangjin = Add<Animator>(ui, "qiehuanchangjin");       // the scene-change animation; its end event
        gm.qiehuanchangjin.gameObject.AddComponent<ButtonChange>();      // gives the input back
        pc.scoretext = Label(menu, "score");
        pc.text_lianji = Label(menu, "lianji");
        pc.gb_lianji = Child(menu, "gb_lianji");
        pc.gb_lianji.AddComponent<Animator>();
        pc.gb_lianji.AddComponent<lianjiUI>();
        pc.crossshow = Child(menu, "crossshow", false);
        pc.crosstu = Child(menu, "crosstu", false).AddComponent<Animator>();
        pc.crosstu.gameObject.AddComponent<Image>();
        pc.crosstu.gameObject.AddComponent<crosstushanshuo>();
        pc.wudishow = Child(menu, "wudishow", false);
        pc.wuditu = Child(menu, "wuditu", false).AddComponent<Animator>();
        pc.miss = Child(menu, "miss", false);
        pc.fangchuban = Child(ui, "fangchuban", false);
        GameObject bars = Child(Child(menu, "life"), "bars");
        gm.slider_lifetime_01 = Add<Slider>(bars, "slider01");
        gm.slider_lifetime_02 = Add<Slider>(bars, "slider02");
        gm.slider_lifetime_03 = Add<Slider>(bars, "slider03");
        gm.slider_lifetime_04 = Add<Slider>(bars, "slider04");
        gm.slider_lifetime_05 = Add<Slider>(bars, "slider05");
        gm.slider_lifetime_06 = Add<Slider>(bars, "slider06");
        gm.timeModeTimer_Ui = Label(menu, "timeModeTimer", false);
        gm.hunhuo_text = Label(menu, "hunhuo");
        gm.suiPianText = Label(menu, "suipian");

        GameObject over = gm.MemuGameover = Child(ui, "MemuGameover", false);
        pc.textshowscore = Label(over, "score");
        pc.text_maxlianji = Label(over, "maxlianji");
        gm.money = Label(over, "money");
        gm.totalAtkNumText = Label(over, "totalAtk");
        gm.totalAtkNumTextShow = Label(over, "totalAtkShow");
        gm.ShortLevel = Label(over, "ShortLevel");
        gm.winText = Child(over, "win", false);
        gm.defeatText = Child(over, "defeat", false);
        gm.xinjilu = Child(over, "xinjilu", false);
        gm.achievementpanel = Child(over, "achievementpanel");
        gm.fuhuo = Child(over, "fuhuo");
        gm.fuHuoBtn = Child(ui, "fuHuoBtn", false);
        gm.fuHuoTimeDaoJiShi = Label(ui, "fuHuoTime", false);
        gm.getAwardAnimator = Add<Animator>(ui, "getAward");
        Label(gm.getAwardAnimator.gameObject, "text");
        gm.TipMenu = Popup<UiMenu>(ui, "TipMenu");
        gm.adLoad = Child(ui, "adLoad", false);

        gm.playButton = Child(ui, "playButton", false);
        gm.PauseText = Child(ui, "PauseText", false);
        gm.PauseText.AddComponent<PauseDaoShu>().number = Label(gm.PauseText, "number");
        gm.frist_juanzhouMemu = Child(ui, "frist_juanzhouMemu", false);
        gm.frist_wudiMemu = Child(ui, "frist_wudiMemu", false);
        gm.frist_xuepingMemu = Child(ui, "frist_xuepingMemu", false);
        gm.frist_flyMemu = Child(ui, "frist_flyMemu", false);
        gm.xinshouzhidaomemu = Child(ui, "xinshouzhidaomemu", false);
        gm.pingjiamemu = Child(ui, "pingjiamemu", false);

        Root("taskManager").AddComponent<taskManager>();
        if (boss)
        {
            CamFollow follow = Root("BossCamera").AddComponent<CamFollow>();
            follow.gameObject.AddComponent<Camera>();
            follow.target = player.transform;
            follow.distance = 17f;
        }
        return run;
    }

    // the levels' floors: gamelevel[i] starts level i, its first floor ("yufloor") is where the flight lands;
    // every floor's floorcreat lays the next floor from the same set
    static GameObject[] Levels(GameObject enemy)
    {
        GameObject floor = Prefab("floor");
        floorcreat fc = Add<floorcreat>(floor, "block");
        fc.floorprefab_1 = fc.floorprefab_2 = fc.floorprefab_3 = Enumerable.Repeat(floor, 6).ToArray();
        fc.enmy = enemy;
        return Enumerable.Range(0, 13).Select(i =>
        {
            GameObject level = Prefab("level" + i);
            floorcreat first = Add<floorcreat>(level, "yufloor");
            first.tag = "yufloor";
            first.floorprefab_1 = first.floorprefab_2 = first.floorprefab_3 = fc.floorprefab_1;
            first.enmy = enemy;
            return level;
        }).ToArray();
    }

    // an enemy: its body, the hit effect (ends itself through nueshadie.die), the blood
    static GameObject Enemy(string name)
    {
        GameObject enemy = Prefab(name, "enmy");
        enemy.AddComponent<Animator>();
        Child(enemy, "body");
        GameObject hit = Child(enemy, "hit", false);
        hit.AddComponent<Animator>();
        hit.AddComponent<nueshadie>();
        Child(enemy, "blood").AddComponent<ParticleSystem>();
        return enemy;
    }

    // the boss faces along its track (the way it runs from the player); targetPos, on the boss, is the point the
    // player has to reach
    static BossManager Boss(Run run, Vector3 at, Quaternion facing)
    {
        GameObject go = Place(Root("Boss"), at);
        go.transform.rotation = facing;
        go.AddComponent<Animator>();
        Child(go, "model").AddComponent<Animator>();      // the boss's two animated parts (head, body)
        Child(go, "model2").AddComponent<Animator>();
        BossManager boss = go.AddComponent<BossManager>();
        boss.bossLifeValue = 3000f;
        boss.targetPos = Child(go, "targetPos");
        boss.bossTimeSlider = Child(run.ui, "bossTimeSlider", false);
        boss.bossTimeSliderTu = Child(run.ui, "bossTimeSliderTu", false);
        boss.bossTimeSliderTu.AddComponent<Animator>();
        boss.bossTimeSliderTu.AddComponent<Image>();
        boss.bossTimeSliderTu.AddComponent<BossShanShuo>();
        return boss;
    }

    // a boss floor: root -> "floor" (floorcreat) -> blocks a step apart
    static floorcreat BossFloor(Run run, GameObject root, int blocks, Vector3 step, System.Action<floorcreat> kind)
    {
        floorcreat fc = Add<floorcreat>(root, "floor");
        Kind(run, fc, kind);
        for (int i = 0; i < blocks; i++)
        {
            Place(Child(fc.gameObject, "block" + i), step * (i + 1));
        }
        return fc;
    }

    static void Kind(Run run, floorcreat fc, System.Action<floorcreat> kind)
    {
        fc.isBossScence = true;
        fc.enmy = run.enemy;
        kind(fc);
    }

    // WangNian / TanNian: the first floor at the player, each floor lays the next one toward the boss
    static void Trail(Run run, System.Action<floorcreat> kind)
    {
        GameObject prefab = Prefab("BossFloor");
        BossFloor(run, prefab, 1, Vector3.zero, kind).afloor = prefab;
        BossFloor(run, Root("BossFloor"), 1, Vector3.zero, kind).afloor = prefab;
    }

    // ---------- helpers ----------

    static GameObject prefabs;

    // the scene's prefab assets: an inactive root, so they never run; Instantiate makes live copies
    static void Prefabs()
    {
        prefabs = Root("prefabs");
        prefabs.SetActive(false);
    }

    static GameObject Prefab(string name, string tag = null) => Child(prefabs, name, true, tag);

    static GameObject Root(string name, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (tag != null)
        {
            go.tag = tag;
        }
        return go;
    }

    static GameObject Child(GameObject parent, string name, bool active = true, string tag = null)
    {
        GameObject go = Root(name, tag);
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    // a component on a new child
    static T Add<T>(GameObject parent, string name) where T : Component => Child(parent, name).AddComponent<T>();

    // a toggle of the scene: off, and touching it calls the handler
    static Toggle Switch(GameObject parent, string name, UnityEngine.Events.UnityAction handler)
    {
        Toggle toggle = Add<Toggle>(parent, name);
        toggle.isOn = false;
        toggle.onValueChanged.AddListener(on => handler());
        return toggle;
    }

    static Text Label(GameObject parent, string name, bool active = true) => Child(parent, name, active).AddComponent<Text>();

    // labels whose scene text the code compares with
    static Text[] Labels(GameObject parent, params string[] texts) => texts.Select(t =>
    {
        Text label = Label(parent, t);
        label.text = t;
        return label;
    }).ToArray();

    // a pop-up menu: hidden; a UiMenu is switched off too, the code opens it by switching it on
    static GameObject Popup<T>(GameObject parent, string name) where T : MonoBehaviour
    {
        GameObject go = Child(parent, name, false);
        T menu = go.AddComponent<T>();
        if (menu is UiMenu)
        {
            menu.enabled = false;
        }
        return go;
    }

    static GameObject Place(GameObject go, Vector3 localPosition)
    {
        go.transform.localPosition = localPosition;
        return go;
    }
}
