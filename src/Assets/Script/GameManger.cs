/*
 * Runs one play session of the game scene and keeps much of its state in statics such as
 * num_blood, num_lifetime and GameOver, which other scripts read and which outlive a scene reload.
 * Awake picks player stats for the mode and hooks up ad callbacks. Start applies mode and skin
 * settings and builds the level. Update drains life, maps it onto three pairs of sliders and
 * starts the death animation. Once GameOver is set, Update runs the end-of-run flow: result texts,
 * task checks, a revive countdown, then score settlement and saving. Restart and return-to-menu
 * are polled from Update until the transition animator has nearly finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using LitJson;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Events;

public class GameManger : MonoBehaviour {

    /// <summary>
    /// Static handle that other scripts use to reach this manager. Awake assigns it, so it points
    /// at the manager of the scene that loaded most recently.
    /// </summary>
    public static GameManger _instance;
    public Text mFyHunHuoBZ;
    public Text mFyXuYaoHunHuo;
    public Text mFyXuYaoXiaoHao;
    public Text mFyHunHuo;
    public Text mFyComboJiaCheng;
    public Text mFyDoubleHunHuo;
    public GameObject JiuZiNewYearEffect;
    public GameObject enemyNianShou;
    // 记录当前无尽模式和新人模式的分数Tween
    Tween scoreTw;
    public GameObject enemy;
    /// <summary>
    /// This value and the other static stats below are overwritten in Awake by InitPlayerData or
    /// InitTimeModePlayerDate, so the initializers here only matter before the first Awake.
    /// </summary>
    public static float time_invincible = 7f;//hp;
    public static int num_cross = 16;//cross;
    /// <summary>
    /// Size of one life-bar segment. num_lifetime is capped at three times this value,
    /// ChoesPlayerSkin adds 100 for some skins outside time mode, and OnGameOver sets it to 100.
    /// </summary>
    public static float num_blood = 20;
    public int newYearWordNum   = 0;
    public float chenNianBossAddSpeed;
    public bool isChenNianBoss = false;
    /// <summary>
    /// Counts ad revives granted in this run. ReciveAd increments it, Start resets it and the
    /// MyCheakData methods save it.
    /// </summary>
    int onceFuhuoNum = 0;
    /// <summary>
    /// Seconds since Start. Update adds Time.deltaTime on every frame, including frames after
    /// GameOver.
    /// </summary>
    float onceGameTime = 0;
    // 避免重复复活
    bool reviveCheak = false;
    public static float time_bosskill = 1.5f;
    public GameObject dangban;
    public Animator getAwardAnimator;
    /// <summary>
    /// Set just before a revive ad is shown so AdRewardSuccess knows to call ReciveAd. It is
    /// cleared once the reward is granted.
    /// </summary>
    bool isRecive = false;
    /// <summary>
    /// Set just before the doubling ad is shown so AdRewardSuccess knows to call HunHuoDoubleAd. It
    /// is cleared after.
    /// </summary>
    bool isHunHuoDouble = false;
    /// <summary>
    /// Once true, OnHunHuoDoubleButtonDown refuses to start a second doubling.
    /// </summary>
    bool ishunhuoDoubleSuccess = false;
    public static int ATK = 100;
    public GameObject juLiWanCheng;
    public GameObject yiGongWanCheng;
    /// <summary>
    /// Makes the win or defeat sound play at most once. Nothing in this class sets it back to
    /// false, so the guard lasts for the whole scene load.
    /// </summary>
    bool music_effectIsPlay = false;
    /// <summary>
    /// 0-正常 1-30 2-50 3- 80
    /// </summary>
    public Sprite[] AtkSprite;
    public Sprite[] JumpSprite;
    public Text ShouLieMode;
    public Text ModeText;
    /// <summary>
    /// Latch for the one-time results setup inside Update's GameOver branch. ReciveAd clears it so
    /// a later game over runs the setup again.
    /// </summary>
    public bool isChangeShowTotalAtk = false;
    /// <summary>
    /// 1-10 2-20  3-30 4-40 5-50 ...
    /// </summary>
    public int showTotalAtkNum;
    public Text totalAtkNumTextShow;
    public Text totalAtkNumText;
    public Text ShortLevel;
    public GameObject defeatText;
    public GameObject winText;
    public GameObject TipMenu;
    public Text fuHuoTimeDaoJiShi;
    public GameObject fuHuoBtn;
    public Button[] myBtns;
    public GameObject xueLian_Text;
    public GameObject xiaRen_Text;
    public GameObject zhongRen_Text;
    public GameObject shangRen_Text;
    public GameObject jiaoCheng_Text;
    public GameObject jiSu_Text;
    public GameObject jiaoCheng;
    public GameObject jvLiText;
    public GameObject jiSuText;
    public GameObject playSkill_Ui;

    #region 时间模式专用
    /// <summary>
    /// Time-mode countdown. It starts at 100 in Awake and OnRestart and is set to 50 on revive.
    /// Update decreases it only while the player is not flying, onecattack is true and the timer is
    /// above zero.
    /// </summary>
    public ObscuredFloat timeModeTimer;
    public bool timeModeShiWu = false;
    public Text timeModeTimer_Ui;
    public Material enmyMaterial;
    public bool isTimeMode;
    public Color[] enmyColor;
    public Color[] enmyColor1;
    #endregion

    public bool isLoadMenu;
    public bool isLoadCurrent;
    public Light mLight;
    public Color[] lightcolor;
    public GameObject tipPanel;
    public Button jiuzi_tipButton;
    public int level_num = 0;
    public AudioSource au_jiuzimusic;
    public Color[] lightAmbient;
    public ParticleSystem[] baiRenNormalAttackTexiao; //默认皮肤 = 0
    public ParticleSystem[] xueJiNormalAttackTexiao; // 默认皮肤 = 8
    public ParticleSystem[] daoKuangNormalAttackTexiao; // 默认皮肤 = 4
                                                        // 白刃
    public ParticleSystem[] baiRenWuMianAttackTexiao;
    public ParticleSystem[] baiRenBaiQiAttackTexiao;
    public ParticleSystem[] baiRenGuiRenAttackTexiao;
    public ParticleSystem[] baiRenShenChaAttackTexiao;
    // 刀狂

    public ParticleSystem[] daoKuangTuFuAttackTexiao;
    public ParticleSystem[] daoKuangSiShenAttackTexiao;
    public ParticleSystem[] daoKuangXuChuAttackTexiao;
    public ParticleSystem[] daoKuangGuiDaoAttackTexiao;
    public ParticleSystem[] daoKuangYuLeiAttackTexiao;
    // 雪姬

    public ParticleSystem[] xueJiBaiLingAttackTexiao;
    public ParticleSystem[] xuejiHeiGuaFuAttackTexiao;
    public ParticleSystem[] xuejiHeiSunShngXiangAttackTexiao;
    public ParticleSystem[] xuejiGuiJiAttackTexiao;
    public ParticleSystem[] xuejiChuXiAttackTexiao;
    public Text suiPianText;
    public GameObject[] myplayer;
    public Avatar[] avatarRole;
    public GameObject[] skinRole;
    public Animator[] animatorRole;

    /// <summary>
    /// Number of JiuZiFlop calls so far. The cost and the random ranges grow with it.
    /// </summary>
    public ObscuredInt jiuZiFlopNum;
    public ObscuredInt jiuZiCost;
    public Text BossCostNum;
    public Text hunhuo_text;
    /// <summary>
    /// Currency earned this run. SettleScore adds a tier bonus, settlement adds it to
    /// GameSetting.hunhuonum, and HunHuoDoubleAd doubles the displayed amount.
    /// </summary>
    public ObscuredInt shoujihunhuonum = 0;
    public bool isFocus = true;
    // gameover
    AsyncOperation async;
    /// <summary>
    /// Menu-load operation. OnRestart sets it to null, and isqiehuanchangjin only activates it when
    /// it is not null.
    /// </summary>
    AsyncOperation asyncMenu;
    public int targetLevelNum = 20;
    int addnum;
    public bool isBossScence;
    public GameObject adLoad;
    /// <summary>
    /// Set by OnSpeedHackDetected, which Start registers with SpeedHackDetector.
    /// </summary>
    bool _cheated;
    public GameObject playButton;
    string adScence;
    public Text pauseDaoJiShi;
    /// <summary>
    /// 暂停界面
    /// </summary>
    public GameObject PauseText;
    public GameObject xinshouzhidaomemu;
    public static bool Gameiskanguai;
    /// <summary>
    /// While true, Update forces animator layer 1 to full weight, turns the player to 90 degrees on
    /// Y and turns off scene fog on every frame. Restart and the menu return clear it.
    /// </summary>
    public static bool Gameispanpa = false;
    public bool fristOpenGame;
    /// <summary>
    /// Static coin total. Settlement adds the run score divided by 5 with integer division, so a
    /// score of 123 adds 24.
    /// </summary>
    public static int coin;
    int cha;
    public Text fanyi_attack;
    public Text fanyi_jump;
    public static float num_lifeRecoverSpeed;
    public static float num_skillRecoverSpeed;
    public static float bairenkilltime;
    public static float daokuangkilltime;
    public static float xuejikilltime;
    public static bool GameStart = false;
    /// <summary>
    /// Static end-of-run flag, set by OnGameOver after its delay and by OnAdRewardSucc. Awake,
    /// ReciveAd, OnRestart and the menu reset clear it. Because it is static, Awake must clear it
    /// for each new scene.
    /// </summary>
    public static bool GameOver = false;
    /// <summary>
    /// Set at the end of showcompletetask when the game-over menu is not yet visible. It gates the
    /// revive countdown and the one-time settlement in Update, and settlement clears it.
    /// </summary>
    public static bool tongjifenshu = false;
    public GameObject fuhuo;
    public GameObject pingjiamemu;
    public GameObject MemuGameover;
    public GameObject gamememu;
    /// <summary>
    /// The six sliders form three pairs. Pair 01/02 shows life from 0 to num_blood, pair 03/04 the
    /// next num_blood and pair 05/06 the third.
    /// </summary>
    public Slider slider_lifetime_01;
    public Slider slider_lifetime_02;
    public Slider slider_lifetime_03;
    public Slider slider_lifetime_04;
    public Slider slider_lifetime_05;
    public Slider slider_lifetime_06;
    /// <summary>
    /// Current life, shared statically. Update drains it, caps it at 3 * num_blood and starts death
    /// once it drops below zero.
    /// </summary>
    public static float num_lifetime = 0;

    public Image image_leftlifetime;
    public Image image_rightlifetime;
    bool admobistrue;
    /// <summary>
    /// Update drains life only while this is true. The GameOver branch sets it to false.
    /// </summary>
    public bool lifetime = false;
    public Text money;
    float temp;
    float ok;
    /// <summary>
    /// Accumulates frame time so the two fill images update about once a second instead of every
    /// frame.
    /// </summary>
    float flo_time;
    /// <summary>
    /// Grows only while the player has attacked, the "fristopengame" pref is 1 and lifetime is
    /// true. ReciveAd sets it to 20 and OnRestart to 0.
    /// </summary>
    public float MyTime;
    public float EffectTime;
    int back_num;
    public GameObject[] gamelevel;
    public Color[] Skycolor;
    public Color targetSkycolor;
    public Material mycloud;
    public Material blackrenzhe;
    public GameObject arrowsAttack;
    public GameObject arrowsJump;
    public GameObject AttackButMask;
    public GameObject JumpButMaks;
    public GameObject AttackBtn;
    public GameObject JumpBtn;
    public GameObject AttackBtn2;
    public GameObject JumpBtn2;
    public GameObject myfog;
    public GameObject myweather;
    public GameObject mysnow;
    public GameObject myshuye;
    public Material myfogcolor;
    public GameObject level1fog;
    public GameObject level2fog;
    public GameObject level3fog;
    public string ADscence;
    public GameObject rewardCoin;
    public GameObject[] cloud;
    public List<GameObject> cloudlist = new List<GameObject> { };
    public static int player_num = 0;
    public ParticleSystem jumptexiao;
    /// <summary>
    /// ChoesPlayerSkin replaces these three arrays with the array of the equipped skin. Assigning
    /// an array copies the reference, so both fields then point to the same array.
    /// </summary>
    public ParticleSystem[] bairenattacktexiao = new ParticleSystem[3];
    public ParticleSystem[] daokuangattacktexiao = new ParticleSystem[4];
    public ParticleSystem[] xuejiattacktexiao = new ParticleSystem[3];
    public Animator qiehuanchangjin;
    /// <summary>
    /// Once isqiehuanchangjin sets this, Update calls it again on every frame so it can poll the
    /// transition animator.
    /// </summary>
    bool ischangjinqiehuan;
    /// <summary>
    /// Set by _OnRestartButtonDown so that Update calls OnRestart on every frame until the reload
    /// activates.
    /// </summary>
    bool isRestart;
    public int PresentEffect = 4;
    public int attack_num = 10;
    public int jump_num = 10;
    public GameObject cameraraodong;

    //背景音乐
    public Text nextlevledes;
    public Text nextlevlenum;
    public Text shoujihunhuotext;
    public Animator hunhuoshouji;

    public AudioSource[] au_playerchuchang;
    public AudioSource[] BGM;
    public AudioSource[] jisui;
    public AudioSource[] au_Shiwu;
    public AudioSource[] au_die;
    public AudioSource[] au_lianji;
    public AudioSource au_neardie;
    public AudioSource au_chixueping;
    public AudioSource au_chuansuostar;
    public AudioSource au_chuansuoend;

    public AudioSource au_zidantimer;
    public AudioSource au_shoujihunhuo;
    public AudioSource au_yuye;
    public AudioSource au_xuefeng;

    public AudioSource au_bairenskill;
    public AudioSource au_daokuangskill;
    public AudioSource au_xuejiskill;

    public AudioSource au_chengjiu;
    public AudioSource au_score;
    public AudioSource au_baiji;
    public AudioSource au_qianji;

    public AudioSource au_win;
    public AudioSource au_defeat;

    public GameObject achievementpanel;
    public GameObject achievements;
    public bool completetaskistrue = false;
    public int meony = 0;


    DG.Tweening.Tweener tw;

    public int lastlevel;

    /// <summary>
    /// One volume tween per BGM layer. An old tween is killed before a new one starts on the same
    /// layer, so two tweens never write the same volume.
    /// </summary>
    Tween music0;
    Tween music1;
    Tween music2;
    Tween music3;
    Tween music4;
    Tween music5;
    Tween music6;
    Tween music7;
    bool playershout1;
    bool playershout2;
    bool playershout3;
    public GameObject xinjilu;
    public GameObject texiao;
    public Sprite[] ui_shiwuimage;
    public Sprite[] ui_lianjiimage;
    public Image ui_shiwu;
    public Image ui_lianji;
    public Image ui_gameoverlianji;
    public GameObject frist_juanzhouMemu;
    public GameObject frist_wudiMemu;
    public GameObject frist_xuepingMemu;
    public GameObject frist_flyMemu;
    public GameObject mMusic;
    public GameObject mMuEffect;
    public bool isPause;
    /// <summary>
    /// Holds Time.timeScale as it was when the pause button was pressed.
    /// </summary>
    public static float gmeTimeScale;
    public bool isSuccess;
    int _target;
    /// <summary>
    /// Tweened from showTotalAtkNum down to 0 by ChangeNumber. UpdateScore copies it into the
    /// attack-total text.
    /// </summary>
    float totalAtkTweenValue;
    /// <summary>
    /// Enables UpdateScore's per-frame text refresh. ChangeNumber sets it and OnRestart clears it.
    /// </summary>
    bool isChangeScoree;
    /// <summary>
    /// Score value as displayed. ChangeNumber tweens it from the raw score to the final total over
    /// 2 seconds.
    /// </summary>
    int score;

    private void Awake()
    {
        // Turns off Unity's default logger. The Debug.Log and print calls in this class produce no
        // output while it stays off.
        Debug.unityLogger.logEnabled = false;
        Debug.Log("GameMnagers......");
        // 开启立即从切换场景过来的动画
        StartCoroutine(ChangeScence());
        // 对多个按钮统一添加监听 进行逻辑处理
        UITool.AddBtnsLisener(myBtns, OnBtnClick);
        // Copies the time-mode flag once. Most of the class reads this copy, but Update's
        // life-drain check reads GameSetting.isTimeMode directly.
        isTimeMode = GameSetting.isTimeMode;

        // Normal modes take the per-character stats from GameSetting. Time mode uses fixed stats,
        // hides the skill UI, shows the timer and starts it at 100 seconds.
        if (!isTimeMode)
        {
            InitPlayerData();
            print(num_blood + "!!!!@@@@" + "InitPlayerData();");
        }
        else
        {
            InitTimeModePlayerDate();
            playSkill_Ui.SetActive(false);
            timeModeTimer_Ui.gameObject.SetActive(true);
            timeModeTimer = 100;
        }
        Application.targetFrameRate = 60;
        // Assigned before Start runs, and Start uses _instance to reach the sliders and the
        // texture offset.
        _instance = this;
        ChoesPlayer();
        MyLanguageSetImageUI(PlayerPrefs.GetInt("language"));
        // When ads are allowed, DSDKManager callbacks are registered. A failed ad shows TipMenu.
        // On close TipMenu is hidden, and only a rewardable ad runs OnAdRewardSucc and then
        // AdRewardSuccess. Order matters for a revive: OnAdRewardSucc sets GameOver to true, then
        // ReciveAd sets it back to false.
        if (SDKManager.IsCanShowAD())
        {
            MonoSingleton<DSDKManager>.Instance.adLock = adLoad;
            MonoSingleton<DSDKManager>.Instance.onShowVideoAdFailed = (string msg) =>
            {
                if (TipMenu)
                {
                    TipMenu.SetActive(true);
                }
            };
            MonoSingleton<DSDKManager>.Instance.onVideoAdClose = (DAdInfo adInfo) =>
                        {
                            if (TipMenu)
                            {
                                TipMenu.SetActive(false);
                            }

                            if (adInfo.couldReward)
                            {
                                OnAdRewardSucc();
                                AdRewardSuccess();
                            }

                        };


            // TGSDKHandle gets the same lock object and tip menu, and it reports rewards through
            // AdsExternalCall. Both reward paths end in AdRewardSuccess, whose flags are cleared
            // after the first grant, so a second report finds no pending reward.
            TGSDKHandle.SetLockGo(adLoad);
            TGSDKHandle.SetTipMenu(TipMenu);
            TGSDKHandle.AdRewardSuccessCallback(AdsExternalCall);
        }
        else
        {
            // When ads cannot be shown, the "money" child of the game-over menu is hidden.
            SetAdBtnGo();
        }
        // GameOver is static and survives a scene reload, so each new session starts by clearing
        // it.
        GameOver = false;
    }

    void SetAdBtnGo()
    {
        var money = MemuGameover.transform.Find("money");
        if (money)
        {
            money.gameObject.SetActive(false);
        }
    }
    // Use this for initialization
    void Start()
    {
        // Per-run counters are reset here because the MyCheakData methods save them when a record
        // is set.
        onceFuhuoNum = 0;
        onceGameTime = 0;
        reviveCheak = false;

        InitModeText();

        GameSetting.debugmyvalue();

        // Runs before num_lifetime is copied from num_blood and before the slider maxima are set,
        // because some skins add 100 to num_blood. Awake has already reset num_blood, so bonuses
        // from a previous scene do not pile up.
        ChoesPlayerSkin();
        num_lifetime = num_blood;
        playercontrol._instance.InitPlayer();
        if (!Uimanager.musicistrue)
        {
            mMusic.SetActive(false);
        }
        if (!Uimanager.soundeffect)
        {
            mMuEffect.SetActive(false);
        }
        // OnSpeedHackDetected runs if the detector reports a speed hack.
        SpeedHackDetector.StartDetection(OnSpeedHackDetected);
        Quality();

        xinjilu.SetActive(false);
        mycloud.color = Skycolor[0];
        blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
        if (!isBossScence)
        {
            if (PlayerPrefs.GetInt("fristOpenGame") == 1)
            {
                fristOpenGame = false;
            }
            else
            {
                fristOpenGame = true;
            }
        }
        MyTime = 0;
        if (Uimanager.musicistrue)
        {
            GetComponent<AudioSource>().Play();
        }


        // Each slider's maximum equals one segment, num_blood, so a pair reads full when its
        // segment is full.
        slider_lifetime_01.maxValue = num_lifetime;
        slider_lifetime_02.maxValue = num_lifetime;
        slider_lifetime_03.maxValue = num_lifetime;
        slider_lifetime_04.maxValue = num_lifetime;
        slider_lifetime_05.maxValue = num_lifetime;
        slider_lifetime_06.maxValue = num_lifetime;
        // Only the first matching mode applies. targetLevelNum is the level goal used in the
        // defeat screen, and the floorcreat values set the floor spawn start and step for the
        // mode. For example, in the isZhongRen mode with oncelevel 5, the defeat screen shows 8 -
        // 5 = 3.
        if (isBossScence)
        {
            targetLevelNum = 1;
            print("BoSS模式");
        }
        else if (GameSetting.isJiaoCheng)
        {
            targetLevelNum = 2;
            floorcreat.num_creatfloor2chushi = 75;
            floorcreat.num_creatfloor2add = 40;
            // The tutorial halves the drain rate: Update subtracts Time.deltaTime * kouXueNum, so
            // one second drains 0.5 life.
            GameSetting.kouXueNum = 0.5f;
            print("教程模式");
        }
        else if (GameSetting.isXiaRen)
        {
            // The three ninja ranks resume from the level index that settlement saved for that
            // rank.
            playercontrol._instance.cruentlevel = PlayerPrefs.GetInt("xiarenchooeslevel_num", 0);
            targetLevelNum = 3;
            floorcreat.num_creatfloor2chushi = 100;
            floorcreat.num_creatfloor2add = 100;
            print("下忍模式");
        }
        else if (GameSetting.isZhongRen)
        {
            playercontrol._instance.cruentlevel = PlayerPrefs.GetInt("zhongrenchooeslevel_num", 0);
            targetLevelNum = 8;
            floorcreat.num_creatfloor2chushi = 150;
            floorcreat.num_creatfloor2add = 150;
            print("中忍模式");
        }
        else if (GameSetting.isShangRen)
        {
            playercontrol._instance.cruentlevel = PlayerPrefs.GetInt("shangrenchooeslevel_num", 0);
            targetLevelNum = 26;
            floorcreat.num_creatfloor2chushi = 150;
            floorcreat.num_creatfloor2add = 150;
            print("上忍模式");
        }
        else if (GameSetting.isXueLianMode)
        {
            playercontrol._instance.cruentlevel = GameSetting.chooeslevel_num;
        }
        else if (GameSetting.is100S)
        {
            // In the 100S mode the whole life-bar group, two parents above slider 01, is hidden.
            _instance.slider_lifetime_01.transform.parent.parent.gameObject.SetActive(false);
            floorcreat.num_creatfloor2chushi = 100;
            floorcreat.num_creatfloor2add = 100;
        }
        // Normal scenes build the level with Initfloor. A boss scene only changes the texture
        // offset when BossManager reports isZhiNianBoss.
        if (!isBossScence)
        {
            Initfloor();
        }
        else
        {
            if (BossManager._instance.isZhiNianBoss)
            {

                _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 1f / 2f));
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        // Both transition checks are polled here because they have to wait for the animator to
        // pass 80 percent of its clip.
        if (ischangjinqiehuan)
        {
            isqiehuanchangjin();
        }
        if (isRestart)
        {
            OnRestart();
        }
        UpdateScore();
        onceGameTime += Time.deltaTime;
        Changeleftandright();
        // The timer counts down only after the first attack and not while the player flies. The
        // text shows one decimal and an "s" suffix.
        if (isTimeMode && !playercontrol._instance.isfly && (float)timeModeTimer > 0 && playercontrol._instance.onecattack)
        {
            timeModeTimer -= Time.deltaTime;
            timeModeTimer_Ui.text = timeModeTimer.ToString("f1") + "s";
        }
        // This check tests only the timer, so it fires once the countdown has passed zero. For
        // example, 0.01 minus a 0.016 frame gives -0.006, and the block runs in the same frame. It
        // repeats on every frame until GameOver is set.
        if ((float)timeModeTimer < 0 && !GameOver)
        {
            // With num_lifetime at 20, the below-zero death branch later in this Update does not
            // start a second die animation. The revive button is dimmed and disabled before
            // Playerdie.
            num_lifetime = 20f;
            fuhuo.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
            fuhuo.GetComponent<Button>().enabled = false;
            jvLiText.SetActive(false);
            playercontrol._instance.Playerdie();
        }
        // Boss scenes refresh the currency and fragment totals on every frame.
        if (isBossScence)
        {
            hunhuo_text.text = GameSetting.hunhuonum.ToString();
            suiPianText.text = GameSetting.suiPianNum.ToString();
        }
        // Life is capped at three segments. With num_blood 20, any heal beyond 60 is cut back to
        // 60.
        if (num_lifetime > 3 * num_blood)
        {
            num_lifetime = 3 * num_blood;
        }
        flo_time += Time.deltaTime;
        // 控制第一关
        if (playercontrol._instance.onecattack && PlayerPrefs.GetInt("fristopengame", 0) == 1 && lifetime)
        {
            MyTime += Time.deltaTime;
        }
        // Drain rate is kouXueNum per second. Time mode never drains here, and a boss scene with
        // isChenNianBoss skips the drain as well.
        if (lifetime && !GameSetting.isTimeMode)
        {
            if (isBossScence)
            {
                if (BossManager._instance.isChenNianBoss)
                {

                }
                else
                {
                    num_lifetime -= Time.deltaTime * GameSetting.kouXueNum;
                }
            }
            else
            {
                num_lifetime -= Time.deltaTime * GameSetting.kouXueNum;
            }
        }

        // Maps life onto the slider pairs. With num_blood 20 and life 47, the third branch
        // applies: 05/06 show 7 and the other four show 20. With life 25, 01/02 show 20, 03/04
        // show 5 and 05/06 show 0. Values at the exact boundaries 20 and 40 are taken by the
        // earlier branch.
        if (num_lifetime <= num_blood)
        {
            slider_lifetime_01.value = num_lifetime;
            slider_lifetime_02.value = num_lifetime;
            slider_lifetime_03.value = 0;
            slider_lifetime_04.value = 0;
            slider_lifetime_05.value = 0;
            slider_lifetime_06.value = 0;

        }
        else if (num_lifetime >= num_blood && num_lifetime <= num_blood * 2)
        {
            slider_lifetime_03.value = num_lifetime - num_blood;
            slider_lifetime_04.value = num_lifetime - num_blood;
            slider_lifetime_05.value = 0;
            slider_lifetime_06.value = 0;
            slider_lifetime_01.value = num_blood;
            slider_lifetime_02.value = num_blood;

        }
        else if (num_lifetime >= num_blood * 2 && num_lifetime <= num_blood * 3)
        {
            slider_lifetime_05.value = num_lifetime - 2 * num_blood;
            slider_lifetime_06.value = num_lifetime - 2 * num_blood;
            slider_lifetime_03.value = num_blood;
            slider_lifetime_04.value = num_blood;
            slider_lifetime_01.value = num_blood;
            slider_lifetime_02.value = num_blood;
        }

        // About once a second both fill images show life / num_blood. With life 30 and num_blood
        // 20 the ratio is 1.5, and Image.fillAmount clamps it to a full image.
        if (flo_time > 1)
        {
            image_leftlifetime.fillAmount = num_lifetime / num_blood;
            image_rightlifetime.fillAmount = num_lifetime / num_blood;
            flo_time = 0;
        }
        // Life below zero starts the die animation with fangchuban active and the player's time
        // zeroed. Setting life to 0 keeps this from firing on every frame. In boss scenes it only
        // happens while the boss still has life.
        if (num_lifetime < 0)
        {
            if (_instance.isBossScence == false)
            {
                playercontrol._instance.fangchuban.SetActive(true);
                playercontrol._instance.time = 0;
                StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.transform.gameObject, "die", true));
                num_lifetime = 0;
            }
            else if (_instance.isBossScence == true)
            {
                if (BossManager._instance.bossLifeValue > 0)
                {
                    playercontrol._instance.fangchuban.SetActive(true);
                    playercontrol._instance.time = 0;
                    StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.transform.gameObject, "die", true));
                    num_lifetime = 0;
                }
            }
        }

        // Runs on every frame while GameOver is set. The time-scale tween is killed and
        // Time.timeScale is put back to 1 so the result screens and coroutines run at normal
        // speed.
        if (GameOver)
        {

            playercontrol._instance.mTimeScaleTW.Kill();
            Time.timeScale = 1;

            // A win persists a success flag for each active mode flag. Later menus can read these
            // PlayerPrefs keys.
            if (isSuccess)
            {
                winText.SetActive(true);
                defeatText.SetActive(false);
                if (GameSetting.isJiaoCheng)
                {
                    PlayerPrefs.SetInt("SuccessJiaoCheng", 1);
                }
                if (GameSetting.isXiaRen)
                {
                    PlayerPrefs.SetInt("SuccessXiaRen", 1);
                }
                if (GameSetting.isZhongRen)
                {
                    PlayerPrefs.SetInt("SuccessZhongRen", 1);
                }
                if (GameSetting.isShangRen)
                {
                    PlayerPrefs.SetInt("SuccessShangRen", 1);
                }
            }
            else
            {
                // A defeat shows the levels still missing, targetLevelNum - oncelevel. Time mode
                // shows the levels cleared instead.
                defeatText.SetActive(true);
                winText.SetActive(false);
                yiGongWanCheng.SetActive(false);
                ShortLevel.text = (targetLevelNum - playercontrol._instance.oncelevel).ToString();

                if (isTimeMode)
                {
                    juLiWanCheng.SetActive(false);
                    yiGongWanCheng.SetActive(true);
                    ShortLevel.text = playercontrol._instance.oncelevel.ToString();
                }

            }

            totalAtkNumTextShow.text = playercontrol._instance.GetTotalAtk().ToString();

            // The one-time results setup waits until the game-over menu is active, which
            // settlement or OnFuHuoYanChi turns on. The latch then keeps it from repeating.
            if (!isChangeShowTotalAtk && MemuGameover.gameObject.activeSelf)
            {
                // New-year events add this run's attackNum to the saved counter. When the sum
                // passes 3000 it resets to 0 and shows a reward. For example, 2900 + 150 = 3050
                // gives the reward, and the extra 50 is dropped.
                if (GameSetting.isNewYear && !GameSetting.JudgeNewYearWordFull())
                {
                    GameSetting.mAtkEnemyNum += playercontrol._instance.attackNum;

                    if (GameSetting.mAtkEnemyNum > 3000)
                    {
                        GameSetting.mAtkEnemyNum = 0;
                        GetRewardAnima("恭喜获得<color=#F13838><size=58>" + GameSetting.GetNewYearFont() + "</size></color>字");
                    }

                    PlayerPrefs.SetInt("GameSetting.mAtkEnemyNum", GameSetting.mAtkEnemyNum);
                }

                // Lowers every BGM layer to 0.2 over 0.1 seconds while results are shown.
                ChangeBgmValue(0.2f, 0.1f);

                totalAtkNumTextShow.gameObject.SetActive(false);
                showTotalAtkNum = playercontrol._instance.GetTotalAtk();
                totalAtkNumText.text = showTotalAtkNum.ToString();
                // ChangeNumber waits 1.5 seconds and then tweens the attack total down and the
                // score up.
                StartCoroutine(ChangeNumber(0, 0.1f, 1.5f));
                if (isSuccess)
                {
                    if (!music_effectIsPlay)
                    {
                        au_win.Play();
                        music_effectIsPlay = true;
                    }
                }
                else
                {
                    if (!music_effectIsPlay)
                    {
                        au_defeat.Play();
                        music_effectIsPlay = true;
                    }
                }
                isChangeShowTotalAtk = true;
            }

            gamememu.SetActive(false);
            playercontrol._instance.time = 0;
            // Task checks run once per game over. ReciveAd clears completetaskistrue so a later
            // game over checks again.
            if (!completetaskistrue)
            {
                showComplettask();
            }
            if (tongjifenshu)
            {
                // Revive countdown. It runs while fuHuoTime is above 1, a revive remains, ads are
                // allowed and the run was lost. fuHuoTime starts at 6, so the label shows 5 down
                // to 1 over about five seconds. OnJumpFuHuo zeroes it to skip the countdown.
                if (fuHuoTime > 1 && num_fuhuo == 1 && SDKManager.IsCanShowAD() && !isSuccess)
                {
                    fuHuoTime -= Time.deltaTime;
                    fuHuoTimeDaoJiShi.text = ((int)fuHuoTime).ToString();
                    fuHuoTimeDaoJiShi.gameObject.SetActive(true);
                    fuHuoBtn.SetActive(true);
                }
                else
                {
                    // One-time settlement, after which tongjifenshu is cleared. It shows the
                    // game-over menu, saves the level reached for the active rank, counts a death,
                    // saves the score and adds coins and the running score total.
                    fuHuoTimeDaoJiShi.gameObject.SetActive(false);
                    MemuGameover.SetActive(true);
                    fuHuoBtn.SetActive(false);
                    tongjifenshu = false;
                    Debug.Log(playercontrol._instance.cruentlevel + "关卡数");
                    int currentLevel = playercontrol._instance.cruentlevel;
                    if (GameSetting.isXiaRen)
                    {
                        PlayerPrefs.SetInt("xiarenchooeslevel_num", currentLevel);
                    }
                    else if (GameSetting.isZhongRen)
                    {
                        PlayerPrefs.SetInt("zhongrenchooeslevel_num", currentLevel);
                    }
                    else if (GameSetting.isShangRen)
                    {
                        PlayerPrefs.SetInt("shangrenchooeslevel_num", currentLevel);
                    }
                    lastlevel = currentLevel;
                    GameSetting.currentdienum += 1.0f;
                    ObscuredPrefs.SetInt("nowscore", (int)playercontrol.score);
                    coin += (int)playercontrol.score / 5;
                    loadscence.myuser.userleijiScore = loadscence.myuser.userleijiScore + (int)playercontrol.score;
                    if (isTimeMode)
                    {
                        TimeModeMaxScore();
                    }
                    if (GameSetting.isXueLianMode)
                    {
                        XueLianModeMaxScore();
                    }
                    // The reward tiers at the top of SettleScore run before its first yield.
                    // StartCoroutine executes up to that yield, so the next line already sees the
                    // tier bonus. For example, a score of 150 adds 10 to shoujihunhuonum, and 10
                    // is added to hunhuonum.
                    StartCoroutine(SettleScore());
                    GameSetting.hunhuonum = GameSetting.hunhuonum + (int)shoujihunhuonum;
                    PlayerPrefs.SetFloat("gametime", GameSetting.gametime);
                    
                    // Copies the new currency total into the user record and saves it.
                    loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
                    loadscence.mSaveUser(false);
                }
            }
            // Clearing onecattack stops the time-mode countdown and MyTime. Clearing lifetime
            // stops the drain.
            playercontrol._instance.onecattack = false;      
            lifetime = false;
        }
        if (Gameispanpa)
        {
            playercontrol._instance.GetComponent<Animator>().SetLayerWeight(1, 1);
            playercontrol._instance.transform.rotation = Quaternion.Euler(new Vector3(0, 90f, 0));
            RenderSettings.fog = false;
        }
        // Called on every frame so the low-life camera pulse follows num_lifetime.
        MyScreeEffect();
    }
    /// <summary>
    /// 点击重新游戏按钮
    /// </summary>
    public void _OnRestartButtonDown()
    {

        // Plays the transition from its first frame. isRestart makes Update poll OnRestart until
        // the reloaded scene activates.
        qiehuanchangjin.Play("qiehuanchangjin", 0, 0);
        isRestart = true;
        dangban.SetActive(true);
    }
    public void OnRestart()
    {
        // Starts the reload only once. loadScene assigns async before its first yield, so async is
        // set by the time the check below can pass.
        if (!isLoadCurrent)
        {

            StartCoroutine(loadScene());
            Debug.Log("GameSetting.chooeslevel_num" + GameSetting.chooeslevel_num);
            isLoadCurrent = true;
        }

        // The reset waits until the transition clip is past 80 percent, so the wipe covers the
        // screen before the scene switches.
        if (qiehuanchangjin.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8f)
        {


            if (qiehuanchangjin.GetCurrentAnimatorStateInfo(0).IsName("qiehuanchangjin"))
            {
                // Statics in floorcreat, creatfloor2, playercontrol and GameSetting survive a
                // scene reload, so they are reset by hand here. This block can run on several
                // frames before the new scene activates.
                level_num = 0;
                StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.transform.gameObject, "die", false));
                floorcreat.num_floor = 0;
                floorcreat.num_creatfloor2chushi = floorcreat.num_creatfloor2add;
                gamememu.SetActive(true);
                playercontrol._instance.move_num = 0;
                floorcreat.num_creat = 0;
                floorcreat.current_num_creat = 0;
                playercontrol.score = 0;
                floorcreat.enmylist.Clear();
                floorcreat.floorlist.Clear();
                floorcreat.movelist.Clear();
                creatfloor2.floorposition.Clear();
                creatfloor2.enmylist.Clear();
                GameOver = false;
                MemuGameover.SetActive(false);
                Gameiskanguai = true;
                Gameispanpa = false;
                MyTime = 0f;
                floorcreat.flyCurveCoefficient = 0;
                GameSetting.chooeslevel_num = 0;
                isChangeScoree = false;
                completetaskistrue = false;
                taskManager._instacnce.comptletask.Clear();
                asyncMenu = null;
                // Lets the held-back reload activate once the statics are reset.
                async.allowSceneActivation = true;
                timeModeTimer = 100;
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
                RecoverBtn();
            }
        }

    }

    /// <summary>
    /// 点击回到菜单按钮
    /// </summary>
    public void _OnmemuButtonDown()
    {

        // isqiehuanchangjin also sets ischangjinqiehuan, so Update keeps calling it until the menu
        // scene loads.
        qiehuanchangjin.Play("qiehuanchangjin", 0, 0);
        isqiehuanchangjin();
        dangban.SetActive(true);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    /// <summary>
    /// Revives left in this run. ReciveAd decrements it, and the countdown and the revive button
    /// both require it to equal 1.
    /// </summary>
    int num_fuhuo = 1;
    /// <summary>
    /// Seconds of revive countdown. Only values above 1 keep the countdown running.
    /// </summary>
    float fuHuoTime = 6f;
    public void _onfuhuoButtonDown()
    {
        // Without ads there is no revive. With a revive left, an ad is shown and isRecive marks
        // the pending reward. The completed-task list is cleared so the same achievements are not
        // shown again.
        if (!SDKManager.IsCanShowAD())
        {
            return;
        }
        if (num_fuhuo == 1)
        {
            TGSDKHandle.ShowAd();
            taskManager._instacnce.comptletask.Clear();
            isRecive = true;
        }
    }

    public void OnHunHuoDoubleButtonDown()
    {
        if (!SDKManager.IsCanShowAD())
        {
            return;
        }
        // Doubling is refused after one success or when nothing was earned.
        if (ishunhuoDoubleSuccess || (int)shoujihunhuonum <= 0)
        {
            return;
        }
        isHunHuoDouble = true;
        TGSDKHandle.ShowAd();
    }

    /// <summary>
    /// Reward path for TGSDKHandle. It closes the lock UI and the tip menu before granting the
    /// reward.
    /// </summary>
    void AdsExternalCall(string msg)
    {
        TGSDKHandle.CloseLockUI();
        TGSDKHandle.ClosedTipMenu();
        AdRewardSuccess();
    }


    /// <summary>
    /// Grants whichever reward is pending and clears its flag. A repeated callback with no flag set
    /// does nothing.
    /// </summary>
    void AdRewardSuccess()
    {
        if (isRecive)
        {
            ReciveAd();
            isRecive = false;
        }
        if (isHunHuoDouble)
        {
            HunHuoDoubleAd();
            isHunHuoDouble = false;
        }
    }
    public void ReciveAd()
    {
        // Undoes the game over. Menus and buttons come back, the die animation is turned off and
        // life refills one segment, num_blood.
        GameOver = false;

        MemuGameover.SetActive(false);
        gamememu.SetActive(true);
        RecoverBtn();
        StartCoroutine(playercontrol._instance.PlayerAnimation(playercontrol._instance.transform.gameObject, "die", false));
        playercontrol._instance.fangchuban.SetActive(false);
        num_lifetime = num_blood;
        MyTime = 20f;
        playercontrol._instance.kouxuetime = GameSetting.jiaXueNum;
        // With num_fuhuo at 0, the revive countdown and the button handler both stop offering
        // another revive. The revive button is also dimmed and made non-interactable.
        num_fuhuo -= 1;
        GameSetting.currentrelifenum += 1f;
        completetaskistrue = false;

        fuhuo.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
        fuhuo.GetComponent<Button>().enabled = false;
        fuhuo.GetComponent<Button>().interactable = false;
        playercontrol._instance.isinvincible = false;
        // The combo counters are restored to the run's maximum, and JudgeLianjiOfTexiao applies
        // that tier's filters and music again.
        playercontrol._instance.num_lianji = playercontrol._instance.num_maxlianji;
        playercontrol._instance.lianji_hanjiao = playercontrol._instance.num_maxlianji;
        JudgeLianjiOfTexiao();
        playercontrol._instance.wuditu.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        playercontrol._instance.texiao_wudi.SetActive(true);
        // Adds 5 seconds of wudi time. The indicator snaps to Y scale 2 and shrinks to 0 over the
        // whole wuditime.
        playercontrol._instance.wuditime += 5;
        playercontrol._instance.wudishow.transform.DOScaleY(2, 0.001f);
        playercontrol._instance.iswudi = true;
        playercontrol._instance.wudiTw = playercontrol._instance.wudishow.transform.DOScaleY(0, playercontrol._instance.wuditime);
        playercontrol._instance.miss.SetActive(false);

        // Time mode resumes with 50 seconds and plays the "isshiwu" trigger with a "+50" label.
        if (isTimeMode)
        {
            timeModeTimer = 50;
            timeModeTimer_Ui.text = timeModeTimer.ToString("f1") + "s";
            _instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "+50";
            _instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
        }
        StartCoroutine(GameSetting.OnWatchAd("relive"));
        onceFuhuoNum += 1;
        // Clearing the latch lets the results setup run again at the next game over.
        isChangeShowTotalAtk = false;
    }

    public void HunHuoDoubleAd()
    {
        ishunhuoDoubleSuccess = true;
        // Settlement has already added shoujihunhuonum once, so adding it again gives the bonus.
        // For example, 20 earned means +20 at settlement, +20 here and a display of 40.
        GameSetting.hunhuonum = GameSetting.hunhuonum + (int)shoujihunhuonum;
        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
        shoujihunhuonum = (ObscuredInt)((int)shoujihunhuonum * 2);
        money.text = shoujihunhuonum + "";
        loadscence.mSaveUser(false);
        StartCoroutine(GameSetting.OnWatchAd("doubleMoney"));
        GetRewardAnima(mFyDoubleHunHuo.text + "！");
        au_chengjiu.Play();
    }

    public void GetRewardAnima(string mRewardStr)
    {
        // Sets the text of the first Text under the award animator and fires its "getAward"
        // trigger.
        getAwardAnimator.gameObject.transform.GetComponentInChildren<Text>().text = mRewardStr;
        getAwardAnimator.SetTrigger("getAward");
    }
    public void MyScreeEffect()
    {
        // Below 10 life the spot filter pulses. A radius at or above 0.69 tweens to 0.5, and a
        // radius under 0.51 tweens to 0.7, each over 0.5 seconds. At 0 or less it closes to 0.13
        // over 1 second. Boss scenes do this only while the boss is alive.
        if (num_lifetime < 10f)
        {
            if (_instance.isBossScence == false)
            {
                GetComponent<CameraFilterPack_FX_Spot>().enabled = true;
                if (GetComponent<CameraFilterPack_FX_Spot>().Radius >= 0.69f && num_lifetime > 0)
                {
                    DOTween.To(() => { return GetComponent<CameraFilterPack_FX_Spot>().Radius; }, x => GetComponent<CameraFilterPack_FX_Spot>().Radius = x, 0.5f, 0.5f);
                }
                else if (GetComponent<CameraFilterPack_FX_Spot>().Radius < 0.51f && num_lifetime > 0)
                {
                    DOTween.To(() => { return GetComponent<CameraFilterPack_FX_Spot>().Radius; }, x => GetComponent<CameraFilterPack_FX_Spot>().Radius = x, 0.7f, 0.5f);
                }
                else if (num_lifetime <= 0)
                {
                    DOTween.To(() => { return GetComponent<CameraFilterPack_FX_Spot>().Radius; }, x => GetComponent<CameraFilterPack_FX_Spot>().Radius = x, 0.13f, 1f);
                }
            }
            else if (_instance.isBossScence == true)
            {
                if (BossManager._instance.bossLifeValue > 0)
                {
                    GetComponent<CameraFilterPack_FX_Spot>().enabled = true;
                    if (GetComponent<CameraFilterPack_FX_Spot>().Radius >= 0.69f && num_lifetime > 0)
                    {
                        DOTween.To(() => { return GetComponent<CameraFilterPack_FX_Spot>().Radius; }, x => GetComponent<CameraFilterPack_FX_Spot>().Radius = x, 0.5f, 0.5f);
                    }
                    else if (GetComponent<CameraFilterPack_FX_Spot>().Radius < 0.51f && num_lifetime > 0)
                    {
                        DOTween.To(() => { return GetComponent<CameraFilterPack_FX_Spot>().Radius; }, x => GetComponent<CameraFilterPack_FX_Spot>().Radius = x, 0.7f, 0.5f);
                    }
                    else if (num_lifetime <= 0)
                    {
                        DOTween.To(() => { return GetComponent<CameraFilterPack_FX_Spot>().Radius; }, x => GetComponent<CameraFilterPack_FX_Spot>().Radius = x, 0.13f, 1f);
                    }
                }
            }
        }
        else
        {
            // At 10 life or more the filter is turned off and its radius reset to 0.7.
            GetComponent<CameraFilterPack_FX_Spot>().enabled = false;
            GetComponent<CameraFilterPack_FX_Spot>().Radius = 0.7f;
        }
    }

    public void Changeleftandright()
    {
        // Handedness 0 uses AttackBtn/JumpBtn and any other value uses AttackBtn2/JumpBtn2. The
        // other pair is hidden on every frame.
        if (Uimanager.myhandedness == 0)
        {
            if (!isBossScence)
            {
                // Tutorial guidance runs until the "fristopengame" pref is 1. With handedness 0
                // the arrow labels are swapped, and each mask is moved onto the opposite button's
                // position.
                if (PlayerPrefs.GetInt("fristopengame", 0) != 1)
                {
                    arrowsAttack.transform.GetChild(0).GetComponent<Text>().text = fanyi_jump.text;
                    arrowsJump.transform.GetChild(0).GetComponent<Text>().text = fanyi_attack.text;
                    JumpButMaks.GetComponent<RectTransform>().anchoredPosition3D = AttackBtn.GetComponent<RectTransform>().anchoredPosition3D;
                    AttackButMask.GetComponent<RectTransform>().anchoredPosition3D = JumpBtn.GetComponent<RectTransform>().anchoredPosition3D;
                    arrowsJump.SetActive(true);
                    AttackButMask.SetActive(true);
                    // The steps follow move_num. Before 20 the first prompt shows, from 20 to 39
                    // the second, and the tutorial is recorded only on a frame where move_num
                    // equals exactly 40.
                    if (playercontrol._instance.move_num > 19 && playercontrol._instance.move_num < 40)
                    {
                        AttackButMask.SetActive(false);
                        JumpButMaks.SetActive(true);
                        arrowsJump.SetActive(false);
                        arrowsAttack.SetActive(true);
                    }
                    else if (playercontrol._instance.move_num == 40)
                    {
                        JumpButMaks.SetActive(false);
                        arrowsJump.SetActive(false);
                        arrowsAttack.SetActive(false);
                        fristOpenGame = false;

                        PlayerPrefs.SetInt("fristopengame", 1);
                    }
                }
                else
                {

                    arrowsAttack.SetActive(false);
                    arrowsJump.SetActive(false);
                    AttackButMask.SetActive(false);
                    JumpButMaks.SetActive(false);
                }
                AttackBtn.SetActive(true);
                JumpBtn.SetActive(true);
                AttackBtn2.SetActive(false);
                JumpBtn2.SetActive(false);
            }
            else
            {
                AttackBtn.SetActive(true);
                JumpBtn.SetActive(true);
                AttackBtn2.SetActive(false);
                JumpBtn2.SetActive(false);
            }

        }
        else
        {
            if (!isBossScence)
            {
                if (PlayerPrefs.GetInt("fristopengame", 0) != 1)
                {
                    // The other handedness keeps labels on their own arrows and places each mask
                    // over its matching second-layout button. The steps by move_num are the same.
                    arrowsAttack.transform.GetChild(0).GetComponent<Text>().text = fanyi_attack.text;
                    arrowsJump.transform.GetChild(0).GetComponent<Text>().text = fanyi_jump.text;
                    JumpButMaks.GetComponent<RectTransform>().anchoredPosition3D = JumpBtn2.GetComponent<RectTransform>().anchoredPosition3D;
                    AttackButMask.GetComponent<RectTransform>().anchoredPosition3D = AttackBtn2.GetComponent<RectTransform>().anchoredPosition3D;
                    arrowsAttack.SetActive(true);
                    JumpButMaks.SetActive(true);
                    if (playercontrol._instance.move_num > 19 && playercontrol._instance.move_num < 40)
                    {
                        AttackButMask.SetActive(true);
                        JumpButMaks.SetActive(false);
                        arrowsJump.SetActive(true);
                        arrowsAttack.SetActive(false);
                    }
                    else if (playercontrol._instance.move_num == 40)
                    {
                        AttackButMask.SetActive(false);
                        arrowsJump.SetActive(false);
                        fristOpenGame = false;
                        PlayerPrefs.SetInt("fristopengame", 1);
                    }
                }
                else
                {
                    arrowsAttack.SetActive(false);
                    arrowsJump.SetActive(false);
                    AttackButMask.SetActive(false);
                    JumpButMaks.SetActive(false);
                }
                AttackBtn2.SetActive(true);
                JumpBtn2.SetActive(true);
                AttackBtn.SetActive(false);
                JumpBtn.SetActive(false);
            }
            else
            {
                AttackBtn2.SetActive(true);
                JumpBtn2.SetActive(true);
                AttackBtn.SetActive(false);
                JumpBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Every call first resets all four buttons to sprite 0, so a combo that falls below 30 goes
    /// back to the normal look. At 30 and above both layouts switch to sprite 1.
    /// </summary>
    public void ChangeAtkAndJumpButtonUi(int comboNum)
    {
        AttackBtn.GetComponent<Image>().sprite = AtkSprite[0];
        AttackBtn2.GetComponent<Image>().sprite = AtkSprite[0];
        JumpBtn.GetComponent<Image>().sprite = JumpSprite[0];
        JumpBtn2.GetComponent<Image>().sprite = JumpSprite[0];

        if (comboNum >= 30)
        {
            AttackBtn.GetComponent<Image>().sprite = AtkSprite[1];
            AttackBtn2.GetComponent<Image>().sprite = AtkSprite[1];
            JumpBtn.GetComponent<Image>().sprite = JumpSprite[1];
            JumpBtn2.GetComponent<Image>().sprite = JumpSprite[1];
        }
    }
    /// <summary>
    /// 连击特效状态
    /// </summary>
    public void JudgeLianjiOfTexiao()
    {
        // Picks filters, music layers and shouts by combo tier. Values 1 to 14 change nothing.
        // Filters are skipped in boss scenes or when GameSetting.closeEffect is set.
        int lianjiOfTexiao = playercontrol._instance.lianji_hanjiao;
        ChangeAtkAndJumpButtonUi(lianjiOfTexiao);
        if (lianjiOfTexiao >= 15 && lianjiOfTexiao < 30)
        {
            // From 15 combo, the fades on BGM layers 1 and 2 are killed and both layers are set to
            // 0.7. Later tiers raise layers 3 and 4, then 5 to 7, in the same way.
            music1.Kill();
            music2.Kill();
            BGM[1].volume = 0.7f;
            BGM[2].volume = 0.7f;
            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = true;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            }
            playershout2 = false;
            playershout3 = false;
        }
        else if (lianjiOfTexiao >= 30 && lianjiOfTexiao < 60)
        {
            // The shout plays only on the exact value that enters the tier. au_lianji has three
            // clips per character: indices 0 to 2 for myplayer[0], 3 to 5 for myplayer[1] and 6 to
            // 8 for myplayer[2].
            if (lianjiOfTexiao == 30)
            {
                if (playercontrol._instance.myplayer[0].activeSelf)
                {
                    au_lianji[0].Play();
                }
                if (playercontrol._instance.myplayer[1].activeSelf)
                {
                    au_lianji[3].Play();
                }
                if (playercontrol._instance.myplayer[2].activeSelf)
                {
                    au_lianji[6].Play();
                }
                playershout1 = true;
            }
            music3.Kill();
            music4.Kill();
            BGM[3].volume = 0.7f;
            BGM[4].volume = 0.7f;
            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = true;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            }
            playershout1 = false;
            playershout3 = false;
        }
        else if (lianjiOfTexiao >= 60 && lianjiOfTexiao < 100)
        {
            if (lianjiOfTexiao == 60)
            {
                if (playercontrol._instance.myplayer[0].activeSelf)
                {
                    au_lianji[1].Play();
                }
                if (playercontrol._instance.myplayer[1].activeSelf)
                {
                    au_lianji[4].Play();
                }
                if (playercontrol._instance.myplayer[2].activeSelf)
                {
                    au_lianji[7].Play();
                }
                playershout2 = true;
            }
            music5.Kill();
            music6.Kill();
            music7.Kill();
            BGM[5].volume = 0.7f;
            BGM[6].volume = 0.7f;
            BGM[7].volume = 0.7f;
            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(2);
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            }
            playershout1 = false;
            playershout2 = false;
        }
        else if (lianjiOfTexiao >= 100 && lianjiOfTexiao < 150)
        {
            if (lianjiOfTexiao == 100)
            {
                if (playercontrol._instance.myplayer[0].activeSelf)
                {
                    au_lianji[2].Play();
                }
                if (playercontrol._instance.myplayer[1].activeSelf)
                {
                    au_lianji[5].Play();
                }
                if (playercontrol._instance.myplayer[2].activeSelf)
                {
                    au_lianji[8].Play();
                }
                playershout3 = true;
            }
            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(1);
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = true;
            }
        }
        else if (lianjiOfTexiao >= 150 && lianjiOfTexiao < 200)
        {

            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(4);
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            }
            // From 150 up, each tier start such as 150 or 200 plays a random shout through
            // playerHanJiao.
            if (lianjiOfTexiao == 150)
            {
                playerHanJiao();
            }
        }
        else if (lianjiOfTexiao >= 200 && lianjiOfTexiao < 250)
        {

            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = true;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(3);
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            }
            if (lianjiOfTexiao == 200)
            {
                playerHanJiao();
            }
        }
        else if (lianjiOfTexiao >= 250 && lianjiOfTexiao < 300)
        {
            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(5);
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            }
            if (lianjiOfTexiao == 250)
            {
                playerHanJiao();
            }
        }
        else if (lianjiOfTexiao >= 300 && lianjiOfTexiao < 350)
        {
            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(6);
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            }
            if (lianjiOfTexiao == 300)
            {
                playerHanJiao();
            }
        }
        else if (lianjiOfTexiao >= 350 && lianjiOfTexiao < 400)
        {

            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(7);
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            }
            if (lianjiOfTexiao == 350)
            {
                playerHanJiao();
            }
        }
        else if (lianjiOfTexiao >= 400)
        {
            if (!isBossScence && !GameSetting.closeEffect)
            {
                myfog.SetActive(false);
                GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
                GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = true;
            }
            // From 400, every multiple of 50 picks a blueprint color from 0 to 7 and plays a
            // shout. For example, 450 does and 460 does not.
            if (lianjiOfTexiao % 50 == 0)
            {
                print("!!!!!aaaaaaaaaaaaa");
                int color = UnityEngine.Random.Range(0, 8);
                GetComponent<CameraFilterPack_Drawing_BluePrint>().SetColor(color);
                playerHanJiao();                               
            }
        }
        else if (lianjiOfTexiao == 0)
        {
            // A combo of 0 fades BGM layers 1 to 7 to silence, over 10 seconds for layer 1 down to
            // 4 seconds for layer 7. Fog returns unless quality is 0 or this is a boss scene, and
            // all filters are turned off.
            music1.Kill();
            music2.Kill();
            music3.Kill();
            music4.Kill();
            music5.Kill();
            music6.Kill();
            music7.Kill();
            music1 = DOTween.To(() => { return BGM[1].volume; }, x => BGM[1].volume = x, 0f, 10);
            music2 = DOTween.To(() => { return BGM[2].volume; }, x => BGM[2].volume = x, 0f, 9);
            music3 = DOTween.To(() => { return BGM[3].volume; }, x => BGM[3].volume = x, 0f, 8);
            music4 = DOTween.To(() => { return BGM[4].volume; }, x => BGM[4].volume = x, 0f, 7);
            music5 = DOTween.To(() => { return BGM[5].volume; }, x => BGM[5].volume = x, 0f, 6);
            music6 = DOTween.To(() => { return BGM[6].volume; }, x => BGM[6].volume = x, 0f, 5);
            music7 = DOTween.To(() => { return BGM[7].volume; }, x => BGM[7].volume = x, 0f, 4);

            if (QualitySettings.GetQualityLevel() != 0 && !isBossScence)
            {
                myfog.SetActive(true);
            }
            GetComponent<CameraFilterPack_Color_GrayScale>().enabled = false;
            GetComponent<CameraFilterPack_Edge_Sobel>().enabled = false;
            GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
            GetComponent<CameraFilterPack_Drawing_BluePrint>().enabled = false;
            GetComponent<CameraFilterPack_Edge_Golden>().enabled = false;
            playershout1 = false;
            playershout2 = false;
            playershout3 = false;
        }
    }

    /// <summary>
    /// Kills the fades on layers 1 to 7 and tweens all eight layers, including layer 0, to value
    /// over time seconds.
    /// </summary>
    public void ChangeBgmValue(float value, float time)
    {
        music1.Kill();
        music2.Kill();
        music3.Kill();
        music4.Kill();
        music5.Kill();
        music6.Kill();
        music7.Kill();
        music0 = DOTween.To(() => { return BGM[0].volume; }, x => BGM[0].volume = x, value, time);
        music1 = DOTween.To(() => { return BGM[1].volume; }, x => BGM[1].volume = x, value, time);
        music2 = DOTween.To(() => { return BGM[2].volume; }, x => BGM[2].volume = x, value, time);
        music3 = DOTween.To(() => { return BGM[3].volume; }, x => BGM[3].volume = x, value, time);
        music4 = DOTween.To(() => { return BGM[4].volume; }, x => BGM[4].volume = x, value, time);
        music5 = DOTween.To(() => { return BGM[5].volume; }, x => BGM[5].volume = x, value, time);
        music6 = DOTween.To(() => { return BGM[6].volume; }, x => BGM[6].volume = x, value, time);
        music7 = DOTween.To(() => { return BGM[7].volume; }, x => BGM[7].volume = x, value, time);
    }
    public void closexinshouMemu()
    {
        Time.timeScale = 1;
        fristOpenGame = false;
        PlayerPrefs.SetInt("fristopengame", 1);
        xinshouzhidaomemu.SetActive(false);
    }
    /// <summary>
    /// Activates only the first character whose GameSetting flag is true. ChoesPlayerSkin then
    /// checks which myplayer object is active.
    /// </summary>
    public void ChoesPlayer()
    {
        if (GameSetting.bairenistrue)
        {
            myplayer[0].SetActive(true);
        }
        else if (GameSetting.daokuangistrue)
        {
            myplayer[1].SetActive(true);
        }
        else if (GameSetting.xuejiistrue)
        {
            myplayer[2].SetActive(true);
        }
    }

    /// <summary>
    /// 根据已经获取的皮肤解锁
    /// </summary>
    public void ChoesPlayerSkin()
    {
        // ------------------- 白刃

        if (myplayer[0].activeSelf)
        {
            // Goes through the active character's skin ids. The one marked in
            // GameSetting.CurrentSkin sets roleNum, the avatar and its skin object, and every
            // other skin object is hidden.
            for (int i = 0; i < RoleDict.bairen.Count; i++)
            {
                if (GameSetting.CurrentSkin[RoleDict.bairen[i]])
                {
                    playercontrol._instance.roleNum = RoleDict.bairen[i];
                    animatorRole[0].avatar = avatarRole[RoleDict.bairen[i]];
                    skinRole[RoleDict.bairen[i]].SetActive(true);
                    // 武器的粒子

                    // 默认白刃 ,淡墨无面, 子龙白骑
                    if (RoleDict.bairen[i] == 0)
                    {
                        bairenattacktexiao = baiRenNormalAttackTexiao;
                    }
                    if (RoleDict.bairen[i] == 1)
                    {
                        print("进来了！！！");
                        bairenattacktexiao = baiRenWuMianAttackTexiao;
                    }
                    if (RoleDict.bairen[i] == 2)
                    {
                        bairenattacktexiao = baiRenBaiQiAttackTexiao;
                    }
                    // Ids 2 and 3 share baiRenBaiQiAttackTexiao.
                    if (RoleDict.bairen[i] == 3)
                    {
                        bairenattacktexiao = baiRenBaiQiAttackTexiao;
                    }
                    // 鬼刃 // 神荼
                    if (RoleDict.bairen[i] == 12)
                    {
                        // Ids 12, 15, 13, 16, 14 and 17 add 100 to num_blood outside time mode.
                        // Start copies num_blood into num_lifetime only after this, so the bonus
                        // also raises the starting life.
                        bairenattacktexiao = baiRenGuiRenAttackTexiao;

                        if (!isTimeMode)
                        {
                            num_blood += 100;
                        }
                    }
                    if (RoleDict.bairen[i] == 15)
                    {
                        bairenattacktexiao = baiRenShenChaAttackTexiao;

                        if (!isTimeMode)
                        {
                            num_blood += 100;
                        }
                    }
                }
                else
                {
                    skinRole[RoleDict.bairen[i]].SetActive(false);
                }
            }
        }
        // --------------------- 刀狂
        else if (myplayer[1].activeSelf)
        {
            for (int i = 0; i < RoleDict.daokuang.Count; i++)
            {
                if (GameSetting.CurrentSkin[RoleDict.daokuang[i]])
                {
                    playercontrol._instance.roleNum = RoleDict.daokuang[i];
                    animatorRole[1].avatar = avatarRole[RoleDict.daokuang[i]];
                    skinRole[RoleDict.daokuang[i]].SetActive(true);
                    // 武器的粒子
                    if (RoleDict.daokuang[i] == 4)
                    {
                        daokuangattacktexiao = daoKuangNormalAttackTexiao;
                    }
                    if (RoleDict.daokuang[i] == 5)
                    {
                        daokuangattacktexiao = daoKuangTuFuAttackTexiao;
                    }
                    if (RoleDict.daokuang[i] == 6)
                    {
                        daokuangattacktexiao = daoKuangSiShenAttackTexiao;
                    }
                    if (RoleDict.daokuang[i] == 7)
                    {
                        daokuangattacktexiao = daoKuangXuChuAttackTexiao;
                    }
                    // 死神鬼刀
                    if (RoleDict.daokuang[i] == 13)
                    {
                        daokuangattacktexiao = daoKuangGuiDaoAttackTexiao;
                        if (!isTimeMode)
                        {
                            num_blood += 100;
                        }
                    }
                    if (RoleDict.daokuang[i] == 16)
                    {
                        daokuangattacktexiao = daoKuangYuLeiAttackTexiao;
                        if (!isTimeMode)
                        {
                            num_blood += 100;
                        }
                    }
                }
                else
                {
                    skinRole[RoleDict.daokuang[i]].SetActive(false);
                }
            }
        }
        // -------------------- 雪姬
        else if (myplayer[2].activeSelf)
        {
            for (int i = 0; i < RoleDict.xueji.Count; i++)
            {
                if (GameSetting.CurrentSkin[RoleDict.xueji[i]])
                {
                    playercontrol._instance.roleNum = RoleDict.xueji[i];
                    animatorRole[2].avatar = avatarRole[RoleDict.xueji[i]];
                    skinRole[RoleDict.xueji[i]].SetActive(true);
                    // 武器的粒子
                    if (RoleDict.xueji[i] == 8)
                    {
                        xuejiattacktexiao = xueJiNormalAttackTexiao;
                    }
                    if (RoleDict.xueji[i] == 9)
                    {
                        xuejiattacktexiao = xueJiBaiLingAttackTexiao;
                    }
                    if (RoleDict.xueji[i] == 10)
                    {
                        xuejiattacktexiao = xuejiHeiGuaFuAttackTexiao;
                    }
                    if (RoleDict.xueji[i] == 11)
                    {
                        xuejiattacktexiao = xuejiHeiSunShngXiangAttackTexiao;
                    }
                    // 鬼姬 除夕
                    if (RoleDict.xueji[i] == 14)
                    {
                        xuejiattacktexiao = xuejiGuiJiAttackTexiao;
                        if (!isTimeMode)
                        {
                            num_blood += 100;
                        }
                    }
                    if (RoleDict.xueji[i] == 17)
                    {
                        xuejiattacktexiao = xuejiChuXiAttackTexiao;
                        if (!isTimeMode)
                        {
                            num_blood += 100;
                        }
                    }
                }
                else
                {
                    skinRole[RoleDict.xueji[i]].SetActive(false);
                }
            }
        }
        // Equips the weapon stored in GameSetting.currentWeapon after the skin is set.
        playercontrol._instance.OnClickEquipWeapon(GameSetting.currentWeapon);
    }

    public void isqiehuanchangjin()
    {
        ischangjinqiehuan = true;

        // Starts the menu load only once. Then, like OnRestart, it waits until the transition is
        // past 80 percent before resetting the statics.
        if (!isLoadMenu)
        {
            StartCoroutine(loadSceneMenu());
            isLoadMenu = true;
        }
        if (qiehuanchangjin.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8f)
        {


            if (qiehuanchangjin.GetCurrentAnimatorStateInfo(0).IsName("qiehuanchangjin"))
            {
                // delete all the enmy has creat
                playercontrol._instance.move_num = 0;
                floorcreat.num_creat = 0;
                floorcreat.current_num_creat = 0;
                gamememu.SetActive(true);
                playercontrol.score = 0;
                floorcreat.enmylist.Clear();
                floorcreat.floorlist.Clear();
                floorcreat.movelist.Clear();
                creatfloor2.floorposition.Clear();
                creatfloor2.enmylist.Clear();
                floorcreat.num_floor = 0;
                floorcreat.num_creatboss = 50;

                GameOver = false;
                MemuGameover.SetActive(false);
                RecoverBtn();
                Gameispanpa = false;
                floorcreat.num_floor = 0;
                floorcreat.num_creatfloor2chushi = floorcreat.num_creatfloor2add;
                floorcreat.flyCurveCoefficient = 0;
                GameSetting.chooeslevel_num = 0;
                if (asyncMenu != null) asyncMenu.allowSceneActivation = true;//loadSceneMenu按时间加载时没有asyncMenu
            }
        }
    }

    IEnumerator loadScene()
    {
        // Reloads the active scene by build index and holds activation until OnRestart sets
        // allowSceneActivation.
        async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        async.allowSceneActivation = false;
        yield return async;
    }
    /// <summary>
    /// 播放菜单场景切换动画
    /// </summary>
    /// <returns>The scene menu.</returns>
    IEnumerator loadSceneMenu()
    {
        // After one second it loads build index 2. SceneManager.LoadScene takes effect on a later
        // frame, so the resets below still run in this scene.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(2);
        playercontrol._instance.move_num = 0;
        floorcreat.num_creat = 0;
        floorcreat.current_num_creat = 0;
        gamememu.SetActive(true);
        playercontrol.score = 0;
        floorcreat.enmylist.Clear();
        floorcreat.floorlist.Clear();
        floorcreat.movelist.Clear();
        creatfloor2.floorposition.Clear();
        creatfloor2.enmylist.Clear();
        floorcreat.num_floor = 0;
        floorcreat.num_creatboss = 50;

        GameOver = false;
        MemuGameover.SetActive(false);
        RecoverBtn();
        Gameispanpa = false;
        floorcreat.num_floor = 0;
        floorcreat.num_creatfloor2chushi = floorcreat.num_creatfloor2add;
        floorcreat.flyCurveCoefficient = 0;
        GameSetting.chooeslevel_num = 0;
    }

    public void InitPlayerData()
    {
        // Each character flag copies that character's stats from GameSetting. If more than one
        // flag is set the last one wins, and with none set the statics keep their earlier values.
        if (GameSetting.bairenistrue)
        {
            num_blood = GameSetting.numPlayer1_MaxlifeValue;
            time_invincible = GameSetting.numPlayer1_wuditime;
            num_cross = (int)GameSetting.numPlayer1_crossnumber;
            num_lifeRecoverSpeed = GameSetting.numPlayer1_lifeRecoverSpeed;
            num_skillRecoverSpeed = GameSetting.numPlayer1_skillRecoverSpeed;
            bairenkilltime = GameSetting.numPlayer1_bairenskill;
        }
        if (GameSetting.daokuangistrue)
        {
            num_blood = GameSetting.numPlayer2_MaxlifeValue;
            time_invincible = GameSetting.numPlayer2_wuditime;
            num_cross = (int)GameSetting.numPlayer2_crossnumber;
            num_lifeRecoverSpeed = GameSetting.numPlayer2_lifeRecoverSpeed;
            num_skillRecoverSpeed = GameSetting.numPlayer2_skillRecoverSpeed;
            daokuangkilltime = GameSetting.numPlayer2_daokuangskill;
        }
        if (GameSetting.xuejiistrue)
        {
            num_blood = GameSetting.numPlayer3_MaxlifeValue;
            time_invincible = GameSetting.numPlayer3_wuditime;
            num_cross = (int)GameSetting.numPlayer3_crossnumber;
            num_lifeRecoverSpeed = GameSetting.numPlayer3_lifeRecoverSpeed;
            num_skillRecoverSpeed = GameSetting.numPlayer3_skillRecoverSpeed;
            xuejikilltime = GameSetting.numPlayer3_xuejiskill;
        }
    }


    public void InitTimeModePlayerDate()
    {
        // Time mode uses the same fixed stats for every character and ignores upgrades.
        num_blood = 20;
        time_invincible = 4;
        num_cross = 10;
        num_lifeRecoverSpeed = 1.5f;
        num_skillRecoverSpeed = 0.5f;
    }

    public void Quality()
    {
        // A missing "quality" key counts as 0 here, which turns off fog and texiao. SetQuality
        // treats a missing key as 1.
        if (PlayerPrefs.GetInt("quality") == 0)
        {
            myfog.SetActive(false);
            texiao.SetActive(false);
        }
        else
        {
            if (!isBossScence)
            {
                myfog.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 获取当前int类型任务的值
    /// </summary>
    /// <param name="i">第几个任务</param>
    public int InitCurrentIntTaskValue(int i)
    {

        // A null currentvalue is stored as "0" and 0 is returned. Otherwise the stored text is
        // parsed as an int.
        if (taskManager.mytaskList[i].currentvalue != null)
        {
            return int.Parse(taskManager.mytaskList[i].currentvalue);
        }
        else
        {
            taskManager.mytaskList[i].currentvalue = "0";
            return 0;
        }
    }

    public void CheakCurrentIntTaskValue(int i, float currentvalue, float targetvalue)
    {
        // Updates only on a strictly higher value. For example, current 500 against target 480
        // stores "500", saves this run's stats and re-checks the tasks. An equal value changes
        // nothing.
        if (currentvalue > targetvalue)
        {
            MyCheakDataNormal();
            taskManager.mytaskList[i].currentvalue = currentvalue.ToString();
            // For task 0 the equipped skin's name is saved under "maxscoreoc". If several
            // CurrentSkin entries are true, the last one checked overwrites the others.
            if (i == 0)
            {
                if (myplayer[0].activeSelf)
                {
                    if (GameSetting.CurrentSkin[0])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "白刃");
                    }
                    if (GameSetting.CurrentSkin[1])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "无面");
                    }
                    if (GameSetting.CurrentSkin[2])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "白骑");
                    }
                    if (GameSetting.CurrentSkin[3])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "子龙");
                    }
                    if (GameSetting.CurrentSkin[12])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "鬼刃");
                    }
                    if (GameSetting.CurrentSkin[15])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "神茶");
                    }
                }
                else if (myplayer[1].activeSelf)
                {
                    if (GameSetting.CurrentSkin[4])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "刀狂");
                    }
                    if (GameSetting.CurrentSkin[5])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "屠夫");
                    }
                    if (GameSetting.CurrentSkin[6])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "死神");
                    }
                    if (GameSetting.CurrentSkin[7])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "许褚");
                    }
                    if (GameSetting.CurrentSkin[13])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "鬼武");
                    }
                    if (GameSetting.CurrentSkin[16])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "郁垒");
                    }
                }
                else if (myplayer[2].activeSelf)
                {
                    if (GameSetting.CurrentSkin[8])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "雪姬");
                    }
                    if (GameSetting.CurrentSkin[9])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "白灵");
                    }
                    if (GameSetting.CurrentSkin[10])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "黑寡妇");
                    }
                    if (GameSetting.CurrentSkin[11])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "孙尚香");
                    }
                    if (GameSetting.CurrentSkin[14])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "鬼姬");
                    }
                    if (GameSetting.CurrentSkin[17])
                    {
                        PlayerPrefs.SetString("maxscoreoc", "除夕");
                    }
                }
                xinjilu.SetActive(true);
            }
            taskManager._instacnce.CheakTasksComplete();
        }
    }


    public void CheakCurrentIntTaskValue2(int i, float currentvalue)
    {
        // Stores the value whether or not it is higher, then re-checks the tasks.
        taskManager.mytaskList[i].currentvalue = currentvalue.ToString();
        taskManager._instacnce.CheakTasksComplete();
    }

    public void XueLianModeMaxScore()
    {
        // Compares GetScore with a stored best for each skin and saves any higher score with
        // ObscuredPrefs. Only the skin ids listed below have a record here.
        int score = GetScore();
        if (myplayer[0].activeSelf)
        {
            if (GameSetting.CurrentSkin[0] && score > (int)GameSetting.xueLianBaiRenScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianBaiRenScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[1] && score > (int)GameSetting.xueLianWuMianScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianWuMianScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[2] && score > (int)GameSetting.xueLianBaiQiScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianBaiQiScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[3] && score > (int)GameSetting.xueLianZiLongScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianZiLongScore", score);
                xinjilu.SetActive(true);
            }
        }
        else if (myplayer[1].activeSelf)
        {
            if (GameSetting.CurrentSkin[4] && score > (int)GameSetting.xueLianDaoKuangScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianDaoKuangScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[5] && score > (int)GameSetting.xueLianTuFuScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianTuFuScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[6] && score > (int)GameSetting.xueLianSiShenScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianSiShenScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[7] && score > (int)GameSetting.xueLianXuChuScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianXuChuScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[13] && score > (int)GameSetting.xueLianGuiWuScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianGuiWuScore", score);
                xinjilu.SetActive(true);
            }
        }
        else if (myplayer[2].activeSelf)
        {
            if (GameSetting.CurrentSkin[8] && score > (int)GameSetting.xueLianXueJiScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianXueJiScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[9] && score > (int)GameSetting.xueLianBailingScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianBailingScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[10] && score > (int)GameSetting.xueLianHeiGuaFuScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianHeiGuaFuScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[11] && score > (int)GameSetting.xueLianSunShangXiangScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianSunShangXiangScore", score);
                xinjilu.SetActive(true);
            }
            if (GameSetting.CurrentSkin[14] && score > (int)GameSetting.xueLianGuiJiScore)
            {
                MyCheakDataXueLian();
                ObscuredPrefs.SetInt("xueLianGuiJiScore", score);
                xinjilu.SetActive(true);
            }
        }
    }

    public void TimeModeMaxScore()
    {
        // Time mode keeps one overall best, GetTimeModeScore. The skin name under
        // "timeModMaxScorec" is written whether or not a new best was set.
        if (GetTimeModeScore() > (int)GameSetting.timeModMaxScore)
        {
            MyCheakData100s();
            ObscuredPrefs.SetInt("timeModMaxScore", GetTimeModeScore());
            xinjilu.SetActive(true);
        }

        if (myplayer[0].activeSelf)
        {
            if (GameSetting.CurrentSkin[0])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "白刃");
            }
            if (GameSetting.CurrentSkin[1])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "无面");
            }
            if (GameSetting.CurrentSkin[2])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "白骑");
            }
            if (GameSetting.CurrentSkin[3])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "子龙");
            }
            if (GameSetting.CurrentSkin[12])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "鬼刃");
            }
            if (GameSetting.CurrentSkin[15])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "神茶");
            }
        }
        else if (myplayer[1].activeSelf)
        {
            if (GameSetting.CurrentSkin[4])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "刀狂");
            }
            if (GameSetting.CurrentSkin[5])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "屠夫");
            }
            if (GameSetting.CurrentSkin[6])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "死神");
            }
            if (GameSetting.CurrentSkin[7])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "许褚");
            }
            if (GameSetting.CurrentSkin[13])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "鬼武");
            }
            if (GameSetting.CurrentSkin[16])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "郁垒");
            }
        }
        else if (myplayer[2].activeSelf)
        {
            if (GameSetting.CurrentSkin[8])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "雪姬");
            }
            if (GameSetting.CurrentSkin[9])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "白灵");
            }
            if (GameSetting.CurrentSkin[10])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "黑寡妇");
            }
            if (GameSetting.CurrentSkin[11])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "孙尚香");
            }
            if (GameSetting.CurrentSkin[14])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "鬼姬");
            }
            if (GameSetting.CurrentSkin[17])
            {
                PlayerPrefs.SetString("timeModMaxScorec", "除夕");
            }
        }
    }

    /// <summary>
    /// 本局游戏分数
    /// </summary>
    /// <returns>The score.</returns>
    public int GetScore()
    {
        // Raw score plus one point per 7 attack total, with integer division, plus the combo
        // score. For example, 300 + 70/7 + 25 = 335.
        return (int)playercontrol.score + playercontrol._instance.GetTotalAtk() / 7 + GetLianJiScore();
    }

    public int GetTimeModeScore()
    {
        // Time mode leaves out the attack-total term.
        return (int)playercontrol.score + GetLianJiScore();
    }

    /// <summary>
    /// 获取本局连击分数
    /// </summary>
    /// <returns></returns>
    public int GetLianJiScore()
    {
        return playercontrol._instance.lianji_Score_Max;
    }

    /// <summary>
    /// 结算显示
    /// </summary>
    public void showComplettask()
    {
        // The best-score task 0 only counts outside the XueLian, boss and time modes, and a win
        // doubles the score first. The other entries pass task indices and their GameSetting or
        // playercontrol counters.
        if (!GameSetting.isXueLianMode && !isBossScence && !GameSetting.isTimeMode)
        {
            if (!isSuccess)
            {
                CheakCurrentIntTaskValue(0, GetScore(), (int)GameSetting.maxscore);
            }
            else
            {
                CheakCurrentIntTaskValue(0, GetScore() * 2, (int)GameSetting.maxscore);
            }
        }
        CheakCurrentIntTaskValue(1, playercontrol._instance.num_maxlianji, GameSetting.maxlianji);
        CheakCurrentIntTaskValue2(3, GameSetting.currentlevelnum);
        CheakCurrentIntTaskValue2(4, GameSetting.currentdaojunum);
        CheakCurrentIntTaskValue2(5, GameSetting.currenthunhuoshoujinum);
        CheakCurrentIntTaskValue2(6, GameSetting.currentBairenTime);
        CheakCurrentIntTaskValue2(7, GameSetting.currentDaokuangTime);
        CheakCurrentIntTaskValue2(8, GameSetting.currentXuejiTime);
        CheakCurrentIntTaskValue(9, playercontrol._instance.lianxuhuodeJZ, GameSetting.maxhavejznum);
        CheakCurrentIntTaskValue(10, playercontrol._instance.lianxuhuodeWD, GameSetting.maxhavewdnum);
        CheakCurrentIntTaskValue(11, playercontrol._instance.lianxuhuodeXP, GameSetting.maxhavexpnum);
        CheakCurrentIntTaskValue2(12, GameSetting.currentdienum);
        CheakCurrentIntTaskValue2(13, GameSetting.currentBRskillnum);
        CheakCurrentIntTaskValue2(14, GameSetting.currentDKskillnum);
        CheakCurrentIntTaskValue2(15, GameSetting.currentXJskillnum);
        CheakCurrentIntTaskValue(16, playercontrol._instance.lianjifor10s, GameSetting.maxlianjifor10s);
        CheakCurrentIntTaskValue2(19, GameSetting.currentrelifenum);
        CheakCurrentIntTaskValue(21, playercontrol._instance.oncelevel, GameSetting.maxoncelevelnum);
        // completetaskistrue keeps Update from calling this again until ReciveAd clears it.
        StartCoroutine(showcompletetask());
        completetaskistrue = true;
    }
    IEnumerator showcompletetask()
    {
        if (taskManager._instacnce.comptletask.Count > 0)
        {
            // Adds one achievement entry per completed task, 0.22 seconds apart, with a sound
            // each. Names and completestr are paired by the same index.
            for (int i = 0; i < taskManager._instacnce.comptletask.Count; i++)
            {
                GameObject gb = Instantiate(achievements);
                gb.GetComponent<showachievement>().des.text = taskManager._instacnce.comptletask[i].name + taskManager._instacnce.completestr[i];
                gb.transform.SetParent(achievementpanel.transform);
                gb.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                au_chengjiu.Play();
                yield return new WaitForSeconds(0.22f);
            }
        }
        // Settlement and the revive countdown are allowed only if the game-over menu is not
        // showing yet.
        tongjifenshu = !MemuGameover.activeSelf;
    }

    public IEnumerator JumpNumber(int result, int start, int end, int jumpTimes, Text label)
    {
        // delta is the step per count unit. With start 0 and end equal to jumpTimes, as
        // SettleScore passes them, delta is 1. When jumpTimes is 0 the loop never runs and the
        // label is left as it is.
        int delta = 0;
        if (jumpTimes != 0)
        {
            delta = (end - start) / jumpTimes;
        }
        else
        {
            delta = 0;
        }
        result = 0;
        // The first four checks are separate ifs, so one pass can apply several large steps. The
        // last chain adds 100, 10 or delta. For example, for 25: 10, 20, then 21 through 25.
        for (int i = 0; i < jumpTimes;)
        {
            if ((jumpTimes - i) >= 10000000)
            {
                result += 1000000;
                i += 1000000;
            }
            if ((jumpTimes - i) >= 1000000)
            {
                result += 100000;
                i += 100000;
            }
            if ((jumpTimes - i) >= 100000)
            {
                result += 10000;
                i += 10000;
            }
            if ((jumpTimes - i) >= 10000)
            {
                result += 1000;
                i += 1000;
            }
            if ((jumpTimes - i) >= 1000)
            {
                result += 100;
                i += 100;
            }
            else if ((jumpTimes - i) >= 10)
            {
                result += 10;
                i += 10;
            }
            else
            {
                result += delta;
                i++;
            }
            label.text = result + "";
            StartCoroutine(GetScoreMusic());
            // WaitForSeconds resumes on a later frame, so the label advances about one step per
            // frame.
            yield return new WaitForSeconds(0.00001f);
        }
        result = end;
    }

    public IEnumerator SettleScore()
    {
        // Currency bonus tiers by raw score. Lower bounds are exclusive, so 30 earns nothing, 31
        // to 100 earns 5 and 150 earns 10.
        if ((int)playercontrol.score > 30 && (int)playercontrol.score <= 100)
        {
            shoujihunhuonum += 5;
        }
        if ((int)playercontrol.score > 100 && (int)playercontrol.score <= 200)
        {
            shoujihunhuonum += 10;
        }
        if ((int)playercontrol.score > 200 && (int)playercontrol.score <= 500)
        {
            shoujihunhuonum += 20;
        }
        if ((int)playercontrol.score > 500 && (int)playercontrol.score <= 2000)
        {
            shoujihunhuonum += 30;
        }
        if ((int)playercontrol.score > 2000 && (int)playercontrol.score <= 5000)
        {
            shoujihunhuonum += 40;
        }
        if ((int)playercontrol.score > 5000 && (int)playercontrol.score <= 10000)
        {
            shoujihunhuonum += 50;
        }
        if ((int)playercontrol.score > 10000 && (int)playercontrol.score <= 20000)
        {
            shoujihunhuonum += 60;
        }
        if ((int)playercontrol.score > 20000 && (int)playercontrol.score <= 50000)
        {
            shoujihunhuonum += 70;
        }
        if ((int)playercontrol.score > 50000)
        {
            shoujihunhuonum += 100;
        }
        // Counts up the max combo, shows the raw score after 0.7 seconds and counts up the earned
        // currency 1.4 seconds after that.
        StartCoroutine(JumpNumber(0, 0, playercontrol._instance.num_maxlianji, playercontrol._instance.num_maxlianji, playercontrol._instance.text_maxlianji));
        yield return new WaitForSeconds(0.7f);
        playercontrol._instance.textshowscore.text = ((int)playercontrol.score).ToString();
        yield return new WaitForSeconds(1.4f);
        StartCoroutine(JumpNumber(0, 0, (int)shoujihunhuonum, (int)shoujihunhuonum, money));
    }


    public IEnumerator GetScoreMusic()
    {
        // Delays the score sound by 0.05 seconds after each count step.
        yield return new WaitForSeconds(0.05f);
        au_score.Play();
    }
    public void Initfloor()
    {
        if (GameSetting.isXueLianMode)
        {
            // The XueLian mode uses GameSetting.xuelian_num as the level index.
            GameSetting.chooeslevel_num = GameSetting.xuelian_num;
        }
        Debug.Log("GameSetting.chooeslevel_num" + GameSetting.chooeslevel_num);

        // chooeslevel_num indexes Skycolor and selects a level prefab. Only 0 to 12 assign
        // current, and the rotation copy at the end needs current.
        targetSkycolor = Skycolor[GameSetting.chooeslevel_num];

        GetComponent<Camera>().backgroundColor = Skycolor[GameSetting.chooeslevel_num];
        mycloud.color = Skycolor[GameSetting.chooeslevel_num];
        RenderSettings.fogColor = targetSkycolor;

        GameObject current = null;
        if (GameSetting.chooeslevel_num == 0)
        {
            current = Instantiate(gamelevel[0], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(true);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            // The player starts at the first child of the level instance and takes its rotation
            // below.
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            RenderSettings.ambientLight = _instance.lightAmbient[0];
        }
        else if (GameSetting.chooeslevel_num == 1)
        {
            current = Instantiate(gamelevel[1], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            au_yuye.Play();
            myweather.SetActive(true);
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 1.0f / 2));
            RenderSettings.ambientLight = _instance.lightAmbient[1];
        }
        else if (GameSetting.chooeslevel_num == 2)
        {
            current = Instantiate(gamelevel[2], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(true);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            mysnow.SetActive(true);
            au_xuefeng.Play();
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            RenderSettings.ambientLight = _instance.lightAmbient[2];
        }
        else if (GameSetting.chooeslevel_num == 3)
        {
            // Level 3 is instantiated at x -1.5 instead of the origin.
            current = Instantiate(gamelevel[3], new Vector3(-1.5f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            RenderSettings.ambientLight = _instance.lightAmbient[3];
        }
        else if (GameSetting.chooeslevel_num == 4)
        {
            current = Instantiate(gamelevel[4], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            // cameracontrol's isguzhen is true only for levels 4 and 6. Level 4 places the player
            // at a grandchild instead of the first child.
            cameracontrol._instance.isguzhen = true;
            playercontrol._instance.transform.position = current.transform.GetChild(0).GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 1.0f / 2));
            RenderSettings.ambientLight = _instance.lightAmbient[4];
        }
        else if (GameSetting.chooeslevel_num == 5)
        {
            current = Instantiate(gamelevel[5], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            myshuye.SetActive(true);
            RenderSettings.ambientLight = _instance.lightAmbient[5];
        }
        else if (GameSetting.chooeslevel_num == 6)
        {
            current = Instantiate(gamelevel[6], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = true;
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 1.0f / 2));
            RenderSettings.ambientLight = _instance.lightAmbient[6];
        }
        else if (GameSetting.chooeslevel_num == 7)
        {
            current = Instantiate(gamelevel[7], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 1.0f / 2));
            RenderSettings.ambientLight = _instance.lightAmbient[7];
        }
        else if (GameSetting.chooeslevel_num == 8)
        {
            current = Instantiate(gamelevel[8], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            RenderSettings.ambientLight = _instance.lightAmbient[8];
        }
        else if (GameSetting.chooeslevel_num == 9)
        {
            current = Instantiate(gamelevel[9], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            RenderSettings.ambientLight = _instance.lightAmbient[9];
        }
        else if (GameSetting.chooeslevel_num == 10)
        {
            current = Instantiate(gamelevel[10], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            RenderSettings.ambientLight = _instance.lightAmbient[10];
        }
        else if (GameSetting.chooeslevel_num == 11)
        {
            current = Instantiate(gamelevel[11], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            RenderSettings.ambientLight = _instance.lightAmbient[11];
        }
        else if (GameSetting.chooeslevel_num == 12)
        {
            current = Instantiate(gamelevel[12], new Vector3(0f, 0f, 0), Quaternion.identity) as GameObject;
            level1fog.SetActive(false);
            level2fog.SetActive(false);
            level3fog.SetActive(false);
            cameracontrol._instance.isguzhen = false;
            playercontrol._instance.transform.position = current.transform.GetChild(0).position;
            _instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0f, 0f));
            RenderSettings.ambientLight = _instance.lightAmbient[12];
            // After level 12, chooeslevel_num is set to -1.
            GameSetting.chooeslevel_num = -1;
        }
        playercontrol._instance.transform.eulerAngles = current.transform.GetChild(0).transform.eulerAngles;
        // Runs after the player is placed so playercontrol can apply its combo state.
        playercontrol._instance.CheakLianjinum();
    }

    public void playerHanJiao()
    {
        // Picks 0, 1 or 2 and plays clip hanpei + 3 * character index. For example, hanpei 1 with
        // myplayer[2] active plays au_lianji[7].
        int hanpei = UnityEngine.Random.Range(0, 3);
        if (hanpei == 0)
        {
            if (playercontrol._instance.myplayer[0].activeSelf)
            {
                au_lianji[0].Play();
            }
            if (playercontrol._instance.myplayer[1].activeSelf)
            {
                au_lianji[3].Play();
            }
            if (playercontrol._instance.myplayer[2].activeSelf)
            {
                au_lianji[6].Play();
            }
        }
        if (hanpei == 1)
        {
            if (playercontrol._instance.myplayer[0].activeSelf)
            {
                au_lianji[1].Play();
            }
            if (playercontrol._instance.myplayer[1].activeSelf)
            {
                au_lianji[4].Play();
            }
            if (playercontrol._instance.myplayer[2].activeSelf)
            {
                au_lianji[7].Play();
            }
        }
        if (hanpei == 2)
        {
            if (playercontrol._instance.myplayer[0].activeSelf)
            {
                au_lianji[2].Play();
            }
            if (playercontrol._instance.myplayer[1].activeSelf)
            {
                au_lianji[5].Play();
            }
            if (playercontrol._instance.myplayer[2].activeSelf)
            {
                au_lianji[8].Play();
            }
        }
    }

    /// <summary>
    /// 设置成对应的文字
    /// </summary>
    /// <param name="value"></param>
    public void MyLanguageSetImageUI(int value)
    {
        // Values 0 to 6 select the matching sprites. Any other value leaves both sprites as they
        // are.
        if (value == 0)
        {
            ui_lianji.sprite = ui_lianjiimage[0];
            ui_shiwu.sprite = ui_shiwuimage[0];
        }
        else if (value == 1)
        {
            ui_lianji.sprite = ui_lianjiimage[1];
            ui_shiwu.sprite = ui_shiwuimage[1];
        }
        else if (value == 2)
        {
            ui_lianji.sprite = ui_lianjiimage[2];
            ui_shiwu.sprite = ui_shiwuimage[2];
        }
        else if (value == 3)
        {
            ui_lianji.sprite = ui_lianjiimage[3];
            ui_shiwu.sprite = ui_shiwuimage[3];
        }
        else if (value == 4)
        {
            ui_lianji.sprite = ui_lianjiimage[4];
            ui_shiwu.sprite = ui_shiwuimage[4];
        }
        else if (value == 5)
        {
            ui_lianji.sprite = ui_lianjiimage[5];
            ui_shiwu.sprite = ui_shiwuimage[5];
        }
        else if (value == 6)
        {
            ui_lianji.sprite = ui_lianjiimage[6];
            ui_shiwu.sprite = ui_shiwuimage[6];
        }
    }
    /// <summary>
    /// 关闭第一次开局卷轴
    /// </summary>
    public void CloseFrist_juanzhouMemu()
    {
        // Closing each first-time help panel resumes time, saves its flag in GameSetting and
        // PlayerPrefs, and turns off fangchuban.
        Time.timeScale = 1;
        frist_juanzhouMemu.SetActive(false);
        GameSetting.frist_juanzhou = 1;
        PlayerPrefs.SetInt("frist_juanzhou", (int)GameSetting.frist_juanzhou);
        playercontrol._instance.fangchuban.SetActive(false);
    }
    /// <summary>
    /// 关闭第一次 获得无敌介绍界面
    /// </summary>
    public void CloseFrist_wudiMemu()
    {
        Time.timeScale = 1;
        frist_wudiMemu.SetActive(false);
        GameSetting.frist_wudi = 1;
        PlayerPrefs.SetInt("frist_wudi", (int)GameSetting.frist_wudi);
        playercontrol._instance.fangchuban.SetActive(false);
    }
    /// <summary>
    /// 关闭第一次吃血瓶说明界面
    /// </summary>
    public void CloseFrist_xuepingMemu()
    {
        Time.timeScale = 1;
        frist_xuepingMemu.SetActive(false);
        GameSetting.frist_xueping = 1;
        PlayerPrefs.SetInt("frist_xueping", (int)GameSetting.frist_xueping);
        playercontrol._instance.fangchuban.SetActive(false);
    }

    public void On5xinGood()
    {
        // Sets "pingjia" to 1 after calling GJCNativeShare. OnBuZaiTiShi sets the same key, while
        // OnYiHouZaiShuo sets "pingjia1".
        GJCNativeShare.Instance.Commentaries();
        PlayerPrefs.SetInt("pingjia", 1);
        pingjiamemu.SetActive(false);
    }
    public void OnBuZaiTiShi()
    {
        PlayerPrefs.SetInt("pingjia", 1);
        pingjiamemu.SetActive(false);
    }
    public void OnYiHouZaiShuo()
    {
        pingjiamemu.SetActive(false);
        PlayerPrefs.SetInt("pingjia1", 1);
    }

    public void OnSpeedHackDetected()
    {
        _cheated = true;
    }

    #region 暂停功能
    public void OnPauseButtonDown()
    {
        // Pauses only when time is running. The current scale is saved in gmeTimeScale, the cross
        // tween is paused if it is playing, and fangchuban and the play button are shown.
        if (Time.timeScale != 0)
        {
            PauseText.SetActive(false);
            gmeTimeScale = Time.timeScale;
            Time.timeScale = 0;
            if (playercontrol._instance.crosstweener != null && playercontrol._instance.crosstweener.IsPlaying())
            {
                playercontrol._instance.crosstweener.Pause();
            }
            playercontrol._instance.fangchuban.SetActive(true);
            playButton.SetActive(true);
        }
    }

    public void OnPlayButtonDown()
    {
        // Shows PauseText and hides the play button. Time.timeScale is not changed here.
        PauseText.SetActive(true);
        playButton.SetActive(false);
    }

    #endregion

    public void ChangeWeatherPos()
    {
        if (!isBossScence)
        {
            // Moves the weather, snow, fog and leaf objects to the z of the player selected by
            // player_num, keeping their x and y.
            myweather.transform.position = new Vector3(myweather.transform.position.x, myweather.transform.position.y, playercontrol._instance.myplayer[player_num].transform.position.z);
            mysnow.transform.position = new Vector3(mysnow.transform.position.x, mysnow.transform.position.y, playercontrol._instance.myplayer[player_num].transform.position.z);
            myfog.transform.position = new Vector3(myfog.transform.position.x, myfog.transform.position.y, playercontrol._instance.myplayer[player_num].transform.position.z);
            myshuye.transform.position = new Vector3(myshuye.transform.position.x, myshuye.transform.position.y, playercontrol._instance.myplayer[player_num].transform.position.z);
        }
    }

    public int JiuZiFlop(int rand)
    {
        // The first flop is free. From the second on, the cost is count * 500 / 2, so 500 for the
        // 2nd and 750 for the 3rd, and the cost label is updated.
        jiuZiFlopNum++;
        if (jiuZiFlopNum < 2)
        {
            jiuZiCost = 0;
        }
        else
        {
            jiuZiCost = jiuZiFlopNum * 500 / 2;
            BossCostNum.text = mFyXuYaoHunHuo.text + jiuZiCost;
        }
        // rand 0 returns an int in [n*100, n*120), so n = 3 gives 300 to 359. rand 1 returns
        // Range(n, 9), so n = 3 gives 3 to 8. Any other rand returns 1.
        if (rand == 0)
        {
            return UnityEngine.Random.Range(jiuZiFlopNum * 100, jiuZiFlopNum * 120);
        }
        else if (rand == 1)
        {
            return UnityEngine.Random.Range(jiuZiFlopNum, 9);
        }
        else
        {
            return 1;
        }
    }

    public void InitModeText()
    {
        // Mode flags are checked in order, and a later true flag overwrites ModeText. Boss scenes
        // copy ShouLieMode's text.
        if (!_instance.isBossScence)
        {
            if (GameSetting.isXiaRen)
            {
                xiaRen_Text.SetActive(true);
                ModeText.text = xiaRen_Text.GetComponent<Text>().text;
            }
            if (GameSetting.isZhongRen)
            {
                zhongRen_Text.SetActive(true);
                ModeText.text = zhongRen_Text.GetComponent<Text>().text;
            }
            if (GameSetting.isShangRen)
            {
                shangRen_Text.SetActive(true);
                ModeText.text = shangRen_Text.GetComponent<Text>().text;
            }
            if (GameSetting.isJiaoCheng)
            {
                jiaoCheng_Text.SetActive(true);
                ModeText.text = jiaoCheng_Text.GetComponent<Text>().text;
            }
            if (GameSetting.is100S)
            {
                jiSu_Text.SetActive(true);
                ModeText.text = jiSu_Text.GetComponent<Text>().text;
            }
            if (GameSetting.isXueLianMode)
            {
                xueLian_Text.SetActive(true);
                ModeText.text = xueLian_Text.GetComponent<Text>().text;
            }
        }
        else
        {
            ModeText.text = ShouLieMode.text;
        }
    }

    public void OnJumpFuHuo()
    {
        // Zeroing the countdown makes the next GameOver frame go straight to settlement.
        fuHuoTime = 0;
    }

    public IEnumerator OnFuHuoYanChi()
    {
        // Shows the game-over menu 5 seconds after it is started.
        yield return new WaitForSeconds(5f);
        MemuGameover.SetActive(true);
    }

    public void OnBtnClick(Button btn)
    {
        // When the clicked button is interactable, every other button in myBtns is disabled,
        // matched by instance id, so only the clicked action goes ahead. RecoverBtn undoes this.
        if (btn.interactable)
        {
            for (int i = 0; i < myBtns.Length; i++)
            {
                if (myBtns[i].GetInstanceID() != btn.GetInstanceID())
                {
                    myBtns[i].enabled = false;
                }
            }
        }
    }

    public void RecoverBtn()
    {
        for (int i = 0; i < myBtns.Length; i++)
        {
            myBtns[i].enabled = true;
        }
    }

    public void SetQuality()
    {
        // Sets the full-screen resolution from the "quality" pref, which defaults to 1. Level 0
        // uses 60 percent, 1 uses 85 percent and 2 the full size. For example, 1920x1080 at level
        // 1 gives 1632x918.
        int quality = PlayerPrefs.GetInt("quality", 1);
        if (quality == 0)
        {
            Screen.SetResolution((int)(GameSetting.width * 0.6),(int)(GameSetting.height * 0.6), true);
        }
        if (quality == 1)
        {
            Screen.SetResolution((int)(GameSetting.width * 0.85), (int)(GameSetting.height * 0.85), true);
        }
        if (quality == 2)
        {
            Screen.SetResolution(GameSetting.width, GameSetting.height, true);
        }
    }

    public IEnumerator OnGameOver(float time)
    {
        // After the delay it sets GameOver, stops the player's flight, sets num_blood to 100 and
        // zeroes kouxuetime.
        yield return new WaitForSeconds(time);
        GameOver = true;
        playercontrol._instance.flyspeed = 0f;
        num_blood = 100;
        playercontrol._instance.kouxuetime = 0;
    }

    public IEnumerator ChangeNumber(int target, float time, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // After waitTime, the final total is computed for the mode and doubled on a win. The score
        // then tweens from the raw score to that total over 2 seconds while the attack total
        // tweens to 0.
        int totalScore = (int)playercontrol.score;
        totalAtkTweenValue = showTotalAtkNum;

        if (!isTimeMode)
        {
            totalScore = GetScore();
        }
        else
        {
            totalScore = GetTimeModeScore();
        }
        if (isSuccess)
        {
            totalScore *= 2;
        }
        DOTween.To(() => { return totalAtkTweenValue; }, x => totalAtkTweenValue = x, 0, 2);

        Debug.Log("totalScore " + totalScore);

        score = (int)playercontrol.score;
        scoreTw = DOTween.To(() => { return score; }, A => score = A, totalScore, 2);
        isChangeScoree = true;
        AddLianjiScoreJiaCheng();
    }

    /// <summary>
    /// 添加连击得分固定奖励
    /// </summary>
    public void AddLianjiScoreJiaCheng()
    {
        // The combo bonus message only appears when the combo score is above zero.
        if (GetLianJiScore() > 0)
        {
            GetRewardAnima(mFyComboJiaCheng.text + "\n" + GetLianJiScore());
            playercontrol._instance.textshowscore.text = score.ToString();
        }
    }

    public void UpdateScore()
    {
        // In normal modes, once the attack counter reaches 0 it is swapped for the static total
        // text. The score text follows the tweened value on every frame.
        if (isChangeScoree)
        {
            if (!isTimeMode)
            {
                showTotalAtkNum = (int)totalAtkTweenValue;
                totalAtkNumText.text = ((int)totalAtkTweenValue).ToString();
                if (showTotalAtkNum <= 0)
                {
                    totalAtkNumText.gameObject.SetActive(false);
                    totalAtkNumTextShow.gameObject.SetActive(true);
                }
            }
            playercontrol._instance.textshowscore.text = score.ToString();
        }
    }

    /// <summary>
    /// 点击重新游戏界面 来不及播放动画的问题
    /// </summary>
    public IEnumerator ChangeScence()
    {
        yield return new WaitForEndOfFrame();
        qiehuanchangjin.Play("qiehuanchangjin2", 0, 0);
    }

    // 攻击数 跳跃数
    private void MyCheakDataNormal()
    {
        // Saves this run's time, revives, attacks and jumps under the normal-mode keys when a best
        // score is set. The two methods below do the same for XueLian and 100s records.
        PlayerPrefs.SetFloat("onceGameTime", onceGameTime);
        PlayerPrefs.SetInt("onceFuhuoNum", onceFuhuoNum);
        PlayerPrefs.SetInt("onceAtNum", playercontrol._instance.GetmAtNum());
        PlayerPrefs.SetInt("onceJuNum", playercontrol._instance.GetmJuNum());
    }

    // 历练
    private void MyCheakDataXueLian()
    {
        PlayerPrefs.SetFloat("onceGameTimeXueLian", onceGameTime);
        PlayerPrefs.SetInt("onceFuhuoNumXueLian", onceFuhuoNum);
        PlayerPrefs.SetInt("onceAtNumXueLian", playercontrol._instance.GetmAtNum());
        PlayerPrefs.SetInt("onceJuNumXueLian", playercontrol._instance.GetmJuNum());
    }
    // 100s
    private void MyCheakData100s()
    {
        PlayerPrefs.SetFloat("onceGameTime100s", onceGameTime);
        PlayerPrefs.SetInt("onceFuhuoNum100s", onceFuhuoNum);
        PlayerPrefs.SetInt("onceAtNum100s", playercontrol._instance.GetmAtNum());
        PlayerPrefs.SetInt("onceJuNum100s", playercontrol._instance.GetmJuNum());
    }

    public void OnAdRewardSucc()
    {
        // Outside build index 2, the revive countdown and button are hidden, GameOver is set and
        // the buttons are re-enabled. A revive reward that follows clears GameOver again.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex != 2)
        {
            if (fuHuoTimeDaoJiShi)
            {
                fuHuoTimeDaoJiShi.gameObject.SetActive(false);
            }
            if (fuHuoBtn)
            {
                fuHuoBtn.SetActive(false);
            }
            GameOver = true;
            RecoverBtn();
        }
    }
}
