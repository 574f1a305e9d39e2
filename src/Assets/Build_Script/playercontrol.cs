/*
 * Drives the player through a tap-to-advance run. Each frame Update ticks boss timers, combo
 * windows and skill gauges, reads key or tilt input, then JudgePlayerMove turns the isattack and
 * isjump requests set by the buttons into PlayerMove or a penalty. PlayerMove scores, heals and
 * queues the next floor from the static floorcreat lists, and test steps onto it or, on a
 * "yufloor", starts a flight that PlayerIsFly carries to a landing. Pickups handled by Cheakenmy
 * start Playercross, which calls PlayerMove repeatedly, or start invincibility, while
 * OnBossButtonDown, AtkValue and InstanceAtkUi damage bosses and show the numbers. State is shared
 * through static singletons and GameSetting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

// Unity类
public class playercontrol : MonoBehaviour
{
    /// <summary>
    /// Singleton handle assigned in Awake so other scripts can reach the player; if two instances
    /// exist, whichever ran Awake last is the one stored.
    /// </summary>
    public static playercontrol _instance;

    /// <summary>
    /// Flips on every damage popup shown by InstanceAtkUi, so consecutive numbers alternate between
    /// the ATKUILeft pool (when false) and the ATKUIRight pool (when true).
    /// </summary>
    private bool currentAtkui = false;

    /// <summary>
    /// Incremented only inside AttackButton, so a press that OnAttackButtonDown routes to
    /// OnBossButtonDown is not counted here; read through GetmAtNum.
    /// </summary>
    private int mAtNum = 0;//攻击点击次数
    /// <summary>
    /// Incremented at the top of OnJumpButtonDown before any boss-scene routing, so unlike mAtNum
    /// it also counts presses that strike the boss; read through GetmJuNum.
    /// </summary>
    private int mJuNum = 0; //聚气点击次数
    private Tween mCameraTw;

    /// <summary>
    /// Holds the same tween as crosstweener once Playercross starts easing Time.timeScale toward
    /// 0.1, giving outside code a handle on the slowdown.
    /// </summary>
    public Tween mTimeScaleTW;//全局操作倍速

    /// <summary>
    /// Damage-text color chosen by AtkValue when its random roll lands a critical hit.
    /// </summary>
    public Color baojiColor;
    /// <summary>
    /// Damage-text color chosen by AtkValue on every hundredth counted hit when weapon100Atk is
    /// non-zero; a thousandth hit replaces it with yellow.
    /// </summary>
    public Color baijiColor;

    /// <summary>
    /// Skin index read by OnClickEquipWeapon: 0 to 3, 12 and 15 attach to the bairen group, 4 to 7,
    /// 13 and 16 to daokuang, 8 to 11, 14 and 17 to xueji; any other value attaches no weapon.
    /// </summary>
    public int roleNum = 0;

    /// <summary>
    /// Background sprite for an ordinary damage popup; InstanceAtkUi writes it to child 0 before
    /// checking the special-hit flags.
    /// </summary>
    public Sprite image_normalatk;
    /// <summary>
    /// Background sprite used by InstanceAtkUi for critical, hundredth and thousandth hits alike,
    /// together with the larger 62-point font.
    /// </summary>
    public Sprite image_baiji;

    /// <summary>
    /// Popup pools for damage numbers; InstanceAtkUi picks index 0 to 2 at random, so each array
    /// needs at least three entries, each with an Animator, an Image at child 0 and a Text at child
    /// 1.
    /// </summary>
    public GameObject[] ATKUIRight;
    public GameObject[] ATKUILeft;

    /// <summary>
    /// Effect objects moved onto each newly equipped weapon: index 0 for the single bairen weapon,
    /// 1 and 2 for daokuang left and right, 3 and 4 for xueji left and right.
    /// </summary>
    public GameObject[] weaponEffects;

    /// <summary>
    /// Shared trail material whose _TintColor OnClickEquipWeapon sets from the weapon score through
    /// SetImageColor, so every renderer using it changes color together.
    /// </summary>
    public Material weaponTrailMaterial;


    /// <summary>
    /// Inspector-editable set of attachment points, one per bairen skin, plus the prefab that
    /// OnClickEquipWeapon clones and parents to the point matching roleNum.
    /// </summary>
    [System.Serializable]
    public class bairen
    {
        public GameObject bairen_bairenSkin;
        public GameObject bairen_wumianSkin;
        public GameObject bairen_baijiSkin;
        public GameObject bairen_zilongSkin;
        public GameObject bairen_guirenSkin;
        public GameObject bairen_shenChaSkin;
        /// <summary>
        /// Prefab rather than an attachment point: a fresh copy is instantiated on each equip.
        /// </summary>
        public GameObject bairenWeapon;
    }

    /// <summary>
    /// Like bairen but two-handed: every skin has a left and a right attachment point, and two
    /// prefabs are cloned per equip, one per hand.
    /// </summary>
    [System.Serializable]
    public class daokuang
    {
        public GameObject daokuang_daokuangSkin_Left;
        public GameObject daokuang_daokuangSkin_Right;

        public GameObject daokuang_tufuSkin_Left;
        public GameObject daokuang_tufuSkin_Right;

        public GameObject daokuang_sishengSkin_Left;
        public GameObject daokuang_sishengSkin_Right;

        public GameObject daokuang_xuzhuSkin_Left;
        public GameObject daokuang_xuzhuSkin_Right;


        public GameObject daokuang_guiwuSkin_Left;
        public GameObject daokuang_guiwuSkin_Right;


        public GameObject daokuang_yuleiSkin_Left;
        public GameObject daokuang_yuleiSkin_Right;

        /// <summary>
        /// Left and right prefabs cloned on each equip; both receive the same InitWeaponMode setup.
        /// </summary>
        public GameObject daokuangWeaponLeft;
        public GameObject daokuangWeaponRight;
    }

    /// <summary>
    /// Two-handed attachment set for the xueji skins, used the same way as daokuang.
    /// </summary>
    [System.Serializable]
    public class xueji
    {
        public GameObject xueji_xuejiSkin_Left;
        public GameObject xueji_xuejiSkin_Right;

        public GameObject xueji_bailinSkin_Left;
        public GameObject xueji_bailinSkin_Right;

        public GameObject xueji_heiguafuSkin_Left;
        public GameObject xueji_heiguafuSkin_Right;

        public GameObject xueji_sunshangxiangSkin_Left;
        public GameObject xueji_sunshangxiangSkin_Right;

        public GameObject xueji_guijiSkin_Left;
        public GameObject xueji_guijiSkin_Right;

        public GameObject xueji_chuxiSkin_Left;
        public GameObject xueji_chuxiSkin_Right;

        public GameObject xuejiWeaponLeft;
        public GameObject xuejiWeaponRight;
    }



    /// <summary>
    /// One attachment set per character group, filled in the Inspector and chosen by roleNum in
    /// OnClickEquipWeapon.
    /// </summary>
    public bairen bairenWeaponPos;
    public daokuang daokuangWeaponPos;
    public xueji xuejiWeaponPos;

    /// <summary>
    /// Number of AtkValue calls that produced damage; AtkValue tests it modulo 100 and 1000 to
    /// apply the hundredth and thousandth hit bonuses, and nothing in this class resets it.
    /// </summary>
    public int attackNum = 0;//攻击点击次数

    public Camera uiCamera;
    public GameObject atkUi;
    public Vector3 atkOffset;
    // 需要做比较后挂载在画布下  
    public Transform canvasTransform;
    /// <summary>
    /// Running total of every damage value AtkValue returns, random bonus included; exposed through
    /// GetTotalAtk and only ever increased here.
    /// </summary>
    private int totalAtkNum = 0;//总的造成伤害值
    /// <summary>
    /// Scratch reference for the collect-effect clone made in OnTriggerEnter; Cheakenmy and
    /// PlayerAnimation have parameters with the same name that hide this field inside them.
    /// </summary>
    GameObject gb;
    /// <summary>
    /// flyspeed is flight speed in z units per second and also divides the distance to the landing
    /// floor to time the sky color tweens; movetime is the DOMove duration of a floor step, set to
    /// 0.15 before each step and to 10 when a flight begins.
    /// </summary>
    public float flyspeed = 15f,movetime = 0.15f;
    /// <summary>
    /// Held-steer flags written by SetLeft, SetRight and SetLeftAndRight and read by MobileFly
    /// during flight; Update applies tilt steering only when at least one of them is false.
    /// </summary>
    public bool left, right;
    /// <summary>
    /// Grows by 2 per combo addition when the second character is active outside recharge,
    /// otherwise by 1, and returns to 0 when mSetLianjinum(0) breaks the combo.
    /// </summary>
    public int lianji_hanjiao;
    /// <summary>
    /// lianji_Score counts combo additions since the last break; lianji_Score_Max adds lianji_Score
    /// times LianjiScoreM on each addition, so with a multiplier of 1 three additions give 1 + 2 +
    /// 3 = 6, and mSetLianjinum(0) does not reset it.
    /// </summary>
    public int lianji_Score, lianji_Score_Max;
    /// <summary>
    /// One shield particle per bairen skin; InitPlayerTuoWei copies the matching one into
    /// bairendun, which Player1Skill plays.
    /// </summary>
    public ParticleSystem[] bairenduns;
    /// <summary>
    /// Life added per successful move. Start raises it above jiaXueNum by num_lifeRecoverSpeed / 40
    /// (a speed of 20 adds 0.5), and PlayerMove lowers it every move down to a floor of 0.7 ×
    /// jiaXueNum.
    /// </summary>
    public float kouxuetime = GameSetting.jiaXueNum;//扣血时间
    public GameObject gb_null;
    public GameObject mycamera;
    public GameObject[] piaodai;
    /// <summary>
    /// Becomes true on the first attack or jump in JudgePlayerMove; until then the enemy timeout
    /// never runs and the second and third characters' gauges do not drain. No code in this class
    /// sets it back to false.
    /// </summary>
    public bool onecattack = false;
    /// <summary>
    /// texiao_juanzhou's particle state gates Playercross, texiao_xueping plays on a blood pickup,
    /// texiao_wudi stays on during invincibility, and texiao_speedline is shown and hidden around
    /// cross runs.
    /// </summary>
    public GameObject blood, texiao_juanzhou, texiao_xueping, texiao_wudi, texiao_xueji, texiao_jiaxuelizi, texiao_speedline;

    /// <summary>
    /// scoretext is rewritten every frame by UpdateUI; textshowscore is written once, by Playerdie.
    /// </summary>
    public Text scoretext, textshowscore;
    /// <summary>
    /// Static run score, so it outlives a scene load and Start sets it back to 0; it is held as the
    /// imported library's ObscuredInt rather than a plain int.
    /// </summary>
    public static ObscuredInt score = 0;
    /// <summary>
    /// isattack and isjump are one-shot requests from the buttons that JudgePlayerMove clears;
    /// isinvincible suspends the enemy timeout and miss penalties; iscross asks PlayerIsCross to
    /// start or extend a cross; iscrossatk lets AtkValue produce damage for one cross step; isboss
    /// is set on first contact in CheakBoss.
    /// </summary>
    public bool isattack, isjump, isinvincible, iscross, iscrossatk, isboss, isdie;
    /// <summary>
    /// Seconds of invincibility each wudi pickup adds to wuditime, copied from GameManger at Start.
    /// </summary>
    private float time_invincible;
    /// <summary>
    /// num_cross is the number of steps each scroll pickup grants to Playercross, copied from
    /// GameManger at Start.
    /// </summary>
    private int num_cross, num_blood;
    /// <summary>
    /// Seconds the player has stood in front of the current enemy; at 0.7 JudgePlayerMove lets the
    /// enemy strike, and PlayerMove, the strike itself and Playerdie set it back to 0.
    /// </summary>
    public float time = 0;
    public GameObject[] daoju;
    private int num_daokuangskill = 1;
    /// <summary>
    /// Slider maximum while the second or third character's gauge recharges; PlayerSkillRecover
    /// ends the recharge once the value reaches it.
    /// </summary>
    public int num_skillrecover = 13;

    /// <summary>
    /// Current combo count; 15, 30, 60 and 100 are the thresholds in PlayerMove where the score per
    /// move becomes two, four, eight and fourteen times the base.
    /// </summary>
    public int num_lianji = 0;
    public Text text_lianji;
    /// <summary>
    /// Best combo of the run, raised in UpdateUI whenever num_lianji exceeds it.
    /// </summary>
    public int num_maxlianji = 0;
    public Text text_maxlianji;
    /// <summary>
    /// Combo display, active while num_lianji is at least 1; its Animator gets the "lianji" trigger
    /// on each addition and is set back to speed 1 on every cross step.
    /// </summary>
    public GameObject gb_lianji;

    /// <summary>
    /// Overlay object that, while active, makes ComperterControl ignore the Z and X keys; scroll
    /// pickups, first-time popups, cross runs and the HenNian start switch it on, and the ends of
    /// cross runs and flights switch it off.
    /// </summary>
    public GameObject fangchuban;
    /// <summary>
    /// Needs at least six clips: PlayerAttackMusic picks 0–1 for the first character, 2–3 for the
    /// second and 4–5 for the third.
    /// </summary>
    public AudioClip[] music_attack;
    public AudioClip[] music_jump;
    /// <summary>
    /// Set true at the start of each normal PlayerMove and false once test finishes; while true,
    /// AttackButton and JumpButton do not raise their request flags.
    /// </summary>
    public bool ismove = false;
    float anjiantime;
    /// <summary>
    /// miss is shown with a "shiwu" trigger when a wrong button is pressed and no shield absorbs
    /// it.
    /// </summary>
    public GameObject player_guge, miss;
    /// <summary>
    /// Cross steps still to run; Playercross decrements it per step, and scrolls collected during a
    /// run add to it through PlayerIsCross, which extends the loop.
    /// </summary>
    public int crossnumber = 0;//穿梭机次数
    /// <summary>
    /// Seconds left in the current ten-second window; Update only counts it down while the combo
    /// exceeds 1, and at zero records the window's count into lianjifor10s if it beats the best.
    /// </summary>
    public float timeforlianji = 10f;
    /// <summary>
    /// Invincibility seconds left; each wudi pickup adds time_invincible and invincible() subtracts
    /// the frame time, so a 5 s pickup with 3 s still left yields 8 s.
    /// </summary>
    public float wuditime = 0f;//无敌时间
    /// <summary>
    /// Count of PlayerMove calls this run.
    /// </summary>
    public int move_num;

    /// <summary>
    /// Duration of the cross bar shrink tween, 0.1 seconds per remaining step; Cheakenmy uses it
    /// for the tween and then sets it to 0.
    /// </summary>
    public float cross_time;

    /// <summary>
    /// Cross bar: Cheakenmy snaps its Y scale to 2 and tweens it to 0 over cross_time, and
    /// PlayerIsCross starts crosstu's blinking once the scale falls below 0.1.
    /// </summary>
    public GameObject crossshow;//穿梭机时间ui
    public Animator crosstu;

    /// <summary>
    /// Invincibility bar: Cheakenmy snaps its Y scale to 2 and tweens it to 0 over wuditime, and
    /// invincible() starts wuditu's blinking once the scale falls below 0.25.
    /// </summary>
    public GameObject wudishow;//无敌
    public Animator wuditu;
    /// <summary>
    /// Copy of wuditime taken by invincible() each frame before it subtracts the frame time.
    /// </summary>
    public float wuditshijian;//无敌时间

    /// <summary>
    /// Set by a wudi pickup; while true PlayerIsWuDi calls invincible() every frame and setwuditime
    /// leaves isinvincible set.
    /// </summary>
    public bool iswudi;
    /// <summary>
    /// tweener is the floor-step DOMove from test, killed when a flight lands; flytweener is the
    /// short landing DOMove from PlayerIsFly, which AttackButton kills to skip it.
    /// </summary>
    Tweener tweener, flytweener;

    /// <summary>
    /// True from a yufloor step in test until PlayerIsFly lands; while set, the buttons and keys
    /// steer sideways instead of attacking or jumping.
    /// </summary>
    public bool isfly = false;
    /// <summary>
    /// Root object for each of three characters; which one is active decides sounds, scoring
    /// bonuses, skill behavior and player_num.
    /// </summary>
    public GameObject[] myplayer;
    /// <summary>
    /// Player position at takeoff; PlayerIsFly puts the vertex of the flight arc halfway between
    /// its z and the landing floor's z.
    /// </summary>
    public Vector3 playercurrentposition;
    /// <summary>
    /// lastattack stores the previous random pose and is shared by the attack and jump branches of
    /// PlayerAnimation, so a jump's choice depends on the last attack too.
    /// </summary>
    int lastattack, lastjump;

    /// <summary>
    /// Tween that eases Time.timeScale down to 0.1 during a cross run; attacks, jumps, flights,
    /// death and boss strikes kill it and set timeScale back to 1.
    /// </summary>
    public DG.Tweening.Tweener crosstweener;//穿梭机效果Tween

    /// <summary>
    /// Set when Playercross begins the slowdown at four steps left; PlayerIsCross clears it when a
    /// new scroll arrives.
    /// </summary>
    public bool iszidantimer = false;
    public float crossKouXueTime;//穿梭机扣血的时间cooldown;
    /// <summary>
    /// Index of the level look applied at landing: chooeslevel_num 0 to 11 maps to itself and -1
    /// maps to 12.
    /// </summary>
    public int cruentlevel = 0;
    /// <summary>
    /// Makes the landing block in PlayerIsFly run once per flight; test clears it at takeoff and
    /// the landing block sets it.
    /// </summary>
    public bool stopfly = false;
    /// <summary>
    /// Skill icon holder whose Animator replays "playerskillanima" on every switch between usable
    /// and recharging.
    /// </summary>
    public GameObject playerskillgb;
    /// <summary>
    /// Two gauges kept in step; every decision reads the left one, so the right one only mirrors
    /// it.
    /// </summary>
    public Slider slider_skilltime_left, slider_skilltime_right;
    /// <summary>
    /// Icon sprites in pairs per character: 0 and 1 for the first, 2 and 3 for the second, 4 and 5
    /// for the third, the first of each pair shown when the gauge is usable and the second when it
    /// is drained.
    /// </summary>
    public Image playerskillimage;
    public Sprite[] playerskillimages;
    /// <summary>
    /// Gauge fill colors: index 0 while recharging or unusable, 1 to 3 for the first to third
    /// character when usable.
    /// </summary>
    public Color[] slider_color;
    float f_bairenskill;
    /// <summary>
    /// True while the active character's skill is unusable or recharging; it stops the drains in
    /// Update, removes the second character's double bonuses and gates the speed lines in
    /// Playercross.
    /// </summary>
    bool isqiehuan;
    /// <summary>
    /// Counts actions by the third character outside recharge and time mode; when PlayerMove sees 8
    /// it starts an eight-step Playercross and resets it, and a broken combo resets it too.
    /// </summary>
    int num_xuejiskill = 0;
    /// <summary>
    /// Shield particle for the current bairen skin, chosen in InitPlayerTuoWei and played by
    /// Player1Skill.
    /// </summary>
    public ParticleSystem bairendun;
    /// <summary>
    /// Skill effect objects for the second character, shown every frame Player2Skill drains and
    /// hidden when the gauge empties.
    /// </summary>
    public GameObject daokuangskill_left, daokuangskill_left2, daokuangskill_left3, daokuangskill_left4;
    public GameObject daokuangskill_right, daokuangskill_right2, daokuangskill_right3, daokuangskill_right4;
    /// <summary>
    /// tuoweisgb holds one trail object per skin index; tuoweis is a texture table read in runs
    /// from a per-skin offset; currenttuowei are the materials receiving those textures.
    /// </summary>
    public GameObject[] tuoweisgb;
    public Texture[] tuoweis;
    public Material[] currenttuowei;
    /// <summary>
    /// Collect-effect prefab and the UI parent it is spawned under by OnTriggerEnter.
    /// </summary>
    public GameObject hunhuoshouji, hunhuoshoujimemu;
    /// <summary>
    /// Counts of consecutive pickups of the same kind; Cheakenmy adds to the matching one and
    /// zeroes the other two.
    /// </summary>
    public int lianxuhuodeJZ, lianxuhuodeWD, lianxuhuodeXP = 0;
    /// <summary>
    /// lianjifor10s is the best combo gain inside any ten-second window, numlianjifor10s the gain
    /// in the current window, and oncelevel the flights taken this run, compared with
    /// targetLevelNum to end the run.
    /// </summary>
    public int lianjifor10s = 0, numlianjifor10s = 0, oncelevel;
    /// <summary>
    /// Counts test calls made in Gameiskanguai mode.
    /// </summary>
    private int testmovernum;
    /// <summary>
    /// Invincibility bar tween from the latest wudi pickup.
    /// </summary>
    public DG.Tweening.Tweener wudiTw;

    private List<Vector3> vector = new List<Vector3>();
    /// <summary>
    /// Queue of floors to step onto: PlayerMove moves each from floorcreat.movelist to its end, and
    /// test or the landing in PlayerIsFly takes from its front.
    /// </summary>
    private List<GameObject> targetfloors = new List<GameObject>();
    /// <summary>
    /// Color for the next damage popup, written by AtkValue through SetAtkUiColor and read by
    /// InstanceAtkUi.
    /// </summary>
    private Color AtkUiColor = Color.white;

    void Awake()
    {
        // Held at 60 because several amounts in this class are per frame rather than per second,
        // such as the 0.2 life added each flight frame.
        Application.targetFrameRate = 60;
        _instance = this;
    }
    void Start()
    {
        // Combo score and timeScale are restored at scene start, so a previous scene that ended
        // paused or slowed does not carry over.
        lianji_Score = 0;
        Time.timeScale = 1;
        // Healing per move gains num_lifeRecoverSpeed / 40 over the base, so a speed of 40 adds
        // exactly 1.
        if (GameManger.num_lifeRecoverSpeed > 0)
        {
            kouxuetime = GameSetting.jiaXueNum + GameManger.num_lifeRecoverSpeed / 40f;
        }
        else
        {
            kouxuetime = GameSetting.jiaXueNum;
        }
        // Selects the normal floor mode: Cheakenmy then pops from floorcreat.enmylist and
        // PlayerMove and test take their normal branches.
        GameManger.Gameiskanguai = true;
        isboss = false;
        score = 0;
        // Copies the per-pickup invincibility and cross amounts once, so later changes on
        // GameManger do not reach this run.
        time_invincible = GameManger.time_invincible;
        num_cross = GameManger.num_cross;
    }
    /// <summary>
    /// One-shot flags set by AtkValue and consumed by the next InstanceAtkUi, which enlarges that
    /// popup, swaps its sprite and clears the flag.
    /// </summary>
    private bool isbaoji, isbaiji, isqianji;
    /// <summary>
    /// Damage of the last AtkValue call; the ChenNian branch of PlayerMove and OnBossButtonDown
    /// subtract it from boss life and the life sliders.
    /// </summary>
    public float playerDamage = 1;
    // Update is called once per frame
    void Update()
    {
        // The boss countdown only runs while the player is engaged (isboss), the boss still has
        // life and the player's life is above zero.
        if (GameManger._instance.isBossScence && isboss && BossManager._instance.bossLifeValue > 0 && GameManger.num_lifetime > 0)
        {
            BossManager._instance.bossTime -= Time.deltaTime;
            if (!BossManager._instance.isZhiNianBoss && !BossManager._instance.isHenNianBoss)//植年boss的血条变化方式会不大一样，他的摄像机没有进行左右摆动。
            {
                // Turns the boss's first child toward the player each frame, except for the two
                // boss types excluded here.
                BossManager._instance.transform.GetChild(0).transform.LookAt(transform.position);
            }
            // Starts a fresh scale tween each frame with the remaining bossTime as its duration,
            // so the bar reaches zero about when the countdown does.
            BossManager._instance.bossTimeSlider.transform.DOScaleY(0, BossManager._instance.bossTime);
            //当王年boss时间剩余在一秒以内的时候，boss的time显示动画
            if (BossManager._instance.bossTimeSlider.transform.localScale.y < 1)
            {
                // CheakBoss snaps the bar to scale 2, so a Y scale under 1 means more than half
                // the time has gone; the marker then blinks, otherwise its Animator is stopped.
                BossManager._instance.bossTimeSliderTu.SetActive(true);
                BossManager._instance.bossTimeSliderTu.GetComponent<Animator>().enabled = true;
                BossManager._instance.bossTimeSliderTu.GetComponent<Animator>().SetBool("play", true);
            }
            else
            {
                if (BossManager._instance.bossTimeSliderTu.activeSelf)
                {
                    BossManager._instance.bossTimeSliderTu.GetComponent<Animator>().SetBool("play", false);
                }
                BossManager._instance.bossTimeSliderTu.GetComponent<Animator>().enabled = false;
            }
        }
        // CheakBoss runs first so the isboss and isinvincible it sets already apply to this
        // frame's input handling.
        CheakBoss();//检测是否碰撞到了boss
        // Adds frame time to the play-time stat of the active character.
        TatleTime();//统计时间
        if (num_lianji > 1)
        {
            // The ten-second window only advances while the combo is above 1; at expiry the best
            // count is kept and the window restarts, e.g. 25 added in a window beats a best of 20
            // and becomes the new best.
            timeforlianji -= Time.deltaTime;
            if (timeforlianji <= 0)
            {
                if (numlianjifor10s > lianjifor10s)
                {
                    lianjifor10s = numlianjifor10s;
                }
                timeforlianji = 10f;
                numlianjifor10s = 0;
            }
        }
        if (!isqiehuan)
        {
            // Drains start only after the first action and pause during recharge and in time mode;
            // Player2Skill and Player3Skill each check their own character again.
            if (onecattack)
            {
                if (myplayer[1].activeSelf)
                {
                    if (!GameManger._instance.isTimeMode)
                    {
                        Player2Skill();
                    }
                }
            }
            if (onecattack)
            {
                if (myplayer[2].activeSelf)
                {
                    if (!GameManger._instance.isTimeMode)
                    {
                        Player3Skill();
                    }
                }
            }
        }
        if (floorcreat.enmylist.Count > 0)
        {
            // The front entry, if tagged "enmy", turns to face the player unless the camera is in
            // isguzhen mode, and receives the "judao" trigger every frame except in the TanNian or
            // ChenNian boss scenes.
            if (floorcreat.enmylist[0].tag == "enmy")
            {
                if (!cameracontrol._instance.isguzhen)
                {
                    floorcreat.enmylist[0].transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0f, 0);
                    floorcreat.enmylist[0].transform.LookAt(transform.position);
                }

                if (GameManger._instance.isBossScence && !BossManager._instance.isTanNianBoss && !GameManger._instance.isChenNianBoss)
                {
                    floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("judao");
                }
                else if (!GameManger._instance.isBossScence)
                {
                    floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("judao");
                }
            }
        }
        if (floorcreat.floorlist.Count != 0)
        {
            if (!isfly && !cameracontrol._instance.isguzhen)
            {
                // Faces the next floor while on the ground; during flight or in isguzhen camera
                // mode the rotation set by test stands.
                transform.LookAt(floorcreat.floorlist[0].transform);
            }
        }
        if (!GameManger._instance.isTimeMode)
        {
            // Recovery is skipped in time mode, matching Player1Skill, which always fails there.
            PlayerSkillRecover();//回收技能值
        }

        // Keyboard input runs before JudgePlayerMove, so a Z or X press is resolved in the same
        // frame.
        ComperterControl();//键盘操控

        if (!right || !left)
        {
            // Tilt steering applies unless both held-steer flags are true; MobileControl itself
            // only acts during flight.
            MobileControl();//手机重力
        }

        // JudgePlayerMove resolves this frame's requests first, and the cross, invincibility and
        // flight updates then react to what it changed, such as an iscross set by a pickup.
        JudgePlayerMove();
        PlayerIsCross();
        PlayerIsWuDi();
        PlayerIsFly();
        UpdateUI();
        MobileFly();
    }
    private void OnTriggerEnter(Collider col)
    {
        // Collecting a "reward" object: it is destroyed, a UI clone flies to the counter, and 3 is
        // added to both counters, or 1 in the tutorial.
        if (col.tag == "reward")
        {
            Destroy(col.gameObject);
            gb = Instantiate(hunhuoshouji);
            gb.transform.SetParent(hunhuoshoujimemu.transform);
            // Start and end points are fixed local positions under hunhuoshoujimemu.
            gb.GetComponent<RectTransform>().localPosition = new Vector3(-24f, -38f, 0);
            gb.GetComponent<RectTransform>().DOLocalMove(new Vector3(-204.4f, 383.1f, 0), 0.5f);
            if (GameSetting.isJiaoCheng == false)
            {
                GameSetting.currenthunhuoshoujinum += 3;
                GameManger._instance.shoujihunhuonum += 3;
            }
            else
            {
                GameSetting.currenthunhuoshoujinum += 1;
                GameManger._instance.shoujihunhuonum += 1;
            }
            GameManger._instance.shoujihunhuotext.text = "" + GameManger._instance.shoujihunhuonum;
            GameManger._instance.hunhuoshouji.Play("hunhuoshouji", 0, 0);
            // Restarting a playing clip makes rapid pickups each start the sound from its
            // beginning.
            if (GameManger._instance.au_shoujihunhuo.isPlaying)
            {
                GameManger._instance.au_shoujihunhuo.Stop();
                GameManger._instance.au_shoujihunhuo.Play();
            }
            else
            {
                GameManger._instance.au_shoujihunhuo.Play();
            }
            // The clone is destroyed after 0.5 s, the length of its move tween.
            Destroy(gb, 0.5f);
        }
    }
    //btn
    public void Cheakenmy(GameObject gb)
    {
        if (gb.tag == "juanzhou")
        {
            fangchuban.SetActive(true);

            // First-ever scroll: time is paused and the explanation panel opened; PlayerIsCross
            // only resumes time once frist_juanzhou is 1.
            if (GameSetting.frist_juanzhou == 0)
            {
                Time.timeScale = 0;
                GameManger._instance.frist_juanzhouMemu.SetActive(true);
                fangchuban.SetActive(true);
            }

            // Consecutive-pickup counters: a scroll extends its own streak and breaks the other
            // two.
            lianxuhuodeJZ += 1;
            lianxuhuodeXP = 0;
            lianxuhuodeWD = 0;

            GameSetting.currentdaojunum += 1;
            lianjiUI.huibuhuiduan = false;
            // Resets the cross bar to full alpha, snaps its Y scale to 2 and stops its blinking.
            crosstu.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            crossshow.transform.DOScaleY(2, 0.01f);
            crosstu.SetBool("play", false);
            // The start particle plays only when no cross is running, since Playercross waits for
            // it to stop before looping.
            if (crossnumber == 0)
            {
                texiao_juanzhou.GetComponent<ParticleSystem>().Play();
            }
            // iscross is handled later this frame by PlayerIsCross, which starts Playercross or
            // adds num_cross to a running one.
            iscross = true;
            crossshow.SetActive(true);
            crosstu.transform.gameObject.SetActive(true);


            // With no cross running the bar lasts num_cross × 0.1 s, e.g. 30 steps give 3 s;
            // otherwise it uses whatever cross_time currently holds.
            if (crossnumber < 1)
            {
                cross_time = num_cross * 0.1f;
            }
            crossshow.transform.DOScaleY(0, cross_time);//时间数值
            cross_time = 0;
        }
        else if (gb.tag == "blood")
        {
            // Blood pickup: same first-time pause as the scroll, then 100 life is added directly
            // with no cap in this method.
            if (GameSetting.frist_xueping == 0)
            {
                Time.timeScale = 0;
                GameManger._instance.frist_xuepingMemu.SetActive(true);
                fangchuban.SetActive(true);
            }

            lianxuhuodeJZ = 0;
            lianxuhuodeXP += 1;
            lianxuhuodeWD = 0;

            GameSetting.currentdaojunum += 1;
            texiao_xueping.GetComponent<ParticleSystem>().Play();
            GameManger.num_lifetime += 100;
            GameManger._instance.au_chixueping.Play();
        }
        else if (gb.tag == "wudi")
        {
            if (GameSetting.frist_wudi == 0)
            {
                Time.timeScale = 0;
                GameManger._instance.frist_wudiMemu.SetActive(true);
                fangchuban.SetActive(true);
            }

            lianxuhuodeJZ = 0;
            lianxuhuodeXP = 0;
            lianxuhuodeWD += 1;

            GameSetting.currentdaojunum += 1;
            wuditu.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            texiao_wudi.SetActive(true);
            // Invincibility stacks: the pickup adds time_invincible to whatever is left, and the
            // bar tween runs over the new total.
            wuditime += time_invincible;

            // The bar is snapped to scale 2 first so the new tween always starts full.
            wudishow.transform.DOScaleY(2, 0.001f);
            iswudi = true;
            wudiTw = wudishow.transform.DOScaleY(0, wuditime);
        }
        else if (gb.tag == "enmy")
        {
            // An enemy entry here has just been passed: the attack sound plays and its child 0 is
            // hidden.
            PlayerAttackMusic();
            floorcreat.enmylist[0].transform.GetChild(0).gameObject.SetActive(false);
        }

        // Pops the front entry from the list of the current mode so the next call sees the
        // following one; Gameiskanguai is checked first.
        if (GameManger.Gameiskanguai == true)
        {
            floorcreat.enmylist.RemoveAt(0);
        }
        else if (GameManger.Gameispanpa == true)
        {
            creatfloor2.enmylist.RemoveAt(0);
        }

        // Pickups disappear after 0.15 s; enemies stay for 1.5 s.
        if (gb.tag != "enmy")
        {
            Destroy(gb.gameObject, 0.15f);
        }
        else
        {
            Destroy(gb.gameObject, 1.5f);
        }
    }
    /// <summary>
    /// Coroutine that auto-plays a run of cross_num steps, one every time seconds. Each step plays
    /// an attack pose, sets iscrossatk so AtkValue yields damage, and calls PlayerMove. The loop
    /// ends early near the boss, on a flight, or when at most one floor remains.
    /// </summary>
    public IEnumerator Playercross(int cross_num, float time)
    {
        // Adds to crossnumber before the particle check, so a call made while the start particle
        // is still playing only banks the steps.
        crossnumber += cross_num;
        cross_time = crossnumber * 0.1f;//x的时间控制 
        if (texiao_juanzhou.GetComponent<ParticleSystem>().isStopped)
        {
            // Speed lines show only while recharging and when the third character is not active.
            if (isqiehuan && !this.myplayer[2].activeSelf)
            {
                texiao_speedline.SetActive(true);
            }
            fangchuban.SetActive(true);
            // WaitForSeconds counts scaled time, so once timeScale eases to 0.1 a 0.1 s wait lasts
            // about 1 s of real time.
            WaitForSeconds rs = new WaitForSeconds(time);
            while (crossnumber > 0)
            {
                // Only on the first pass, when no steps have been used yet, is the camera shake
                // object turned on.
                if (crossnumber == cross_num)
                {
                    GameManger._instance.cameraraodong.SetActive(true);
                }
                if (GameManger._instance.isBossScence)
                {
                    // Squared distance under 20 means closer than about 4.47 units; with a height
                    // gap under 5 the run stops at the boss and every cross indicator is reset.
                    if ((BossManager._instance.targetPos.transform.position - this.transform.position).sqrMagnitude < 20)
                    {
                        if (Mathf.Abs(BossManager._instance.targetPos.transform.position.y - this.transform.position.y) < 5)
                        {
                            crosstweener.Kill();
                            Time.timeScale = 1;
                            this.myplayer[GameManger.player_num].SetActive(true);
                            texiao_speedline.SetActive(false);
                            crossshow.SetActive(false);
                            crosstu.transform.gameObject.SetActive(false);
                            GameManger._instance.cameraraodong.SetActive(false);
                            fangchuban.SetActive(false);
                            break;
                        }
                    }
                }
                // A yufloor step inside PlayerMove sets isfly, so the run ends and hands over to
                // the flight animation.
                if (isfly)
                {
                    Time.timeScale = 1;
                    this.myplayer[GameManger.player_num].SetActive(true);
                    StartCoroutine(PlayerAnimation(transform.gameObject, "fly", true));//飞行动画
                    texiao_speedline.SetActive(false);
                    crossshow.SetActive(false);
                    crosstu.transform.gameObject.SetActive(false);
                    GameManger._instance.cameraraodong.SetActive(false);
                    fangchuban.SetActive(false);
                    break;
                }
                // A jump sound plays whenever the audio source is idle, so steps are voiced
                // without cutting off a playing clip.
                if (!GetComponent<AudioSource>().isPlaying)
                {
                    PlayerJumpMusic();
                }

                // With four steps left the slowdown begins: timeScale eases to 0.1 over one second
                // and the tween is stored in both crosstweener and mTimeScaleTW.
                if (crossnumber == 4)//pao
                {
                    GameManger._instance.au_zidantimer.Play();
                    iszidantimer = true;
                    GameManger._instance.cameraraodong.SetActive(false);
                    mTimeScaleTW = crosstweener = DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0.1f, 1);
                }

                // On the final step (crossnumber 1 before its decrement) the character is made
                // visible again and half a second of invincibility is granted through setwuditime.
                if (crossnumber < 2)
                {
                    this.myplayer[GameManger.player_num].SetActive(true);
                    fangchuban.SetActive(false);
                    texiao_speedline.SetActive(false);
                    isinvincible = true;
                    StartCoroutine(setwuditime(0.5f));
                }
                // With at most one floor left the run cannot continue, so the slowdown is
                // cancelled and the indicators reset.
                if (floorcreat.floorlist.Count <= 1)
                {
                    crosstweener.Kill();
                    Time.timeScale = 1;
                    this.myplayer[GameManger.player_num].SetActive(true);
                    texiao_speedline.SetActive(false);
                    crossshow.SetActive(false);
                    crosstu.transform.gameObject.SetActive(false);
                    GameManger._instance.cameraraodong.SetActive(false);
                    fangchuban.SetActive(false);
                    break;
                }
                // Each step counts as an attack: iscrossatk makes the AtkValue call inside
                // PlayerMove produce damage although no button was pressed.
                StartCoroutine(PlayerAnimation(transform.gameObject, "playerattack", true));
                this.gb_lianji.GetComponent<Animator>().speed = 1;
                iscrossatk = true;
                PlayerMove();
                crossnumber--;
                yield return rs;
            }
        }
    }
    /// <summary>
    /// Called every frame while iswudi: keeps the effect and isinvincible on, counts wuditime down
    /// and drives the bar's blinking.
    /// </summary>
    public void invincible()
    {
        // The copy is taken before the subtraction, so wuditshijian trails wuditime by one frame.
        wuditshijian = wuditime;
        texiao_wudi.SetActive(true);
        isinvincible = true;
        wuditime -= Time.deltaTime;
        if (wuditshijian > 0)
        {
            wudishow.SetActive(true);
            wuditu.transform.gameObject.SetActive(true);
            wuditu.enabled = true;
        }
        // The bar starts at scale 2, so below 0.25 means the last eighth of the time: the effect
        // hides and the bar blinks.
        if (wudishow.transform.localScale.y < 0.25f)
        {
            texiao_wudi.SetActive(false);
            wuditu.SetBool("play", true);
        }
        else
        {
            wuditu.enabled = false;
            wuditu.SetBool("play", false);
        }
    }
    /// <summary>
    /// One successful step: adds to the combo, shows damage, computes this move's score, heals,
    /// then either advances to the next floor through test or, in the ChenNian boss scene, damages
    /// the boss. Called by JudgePlayerMove and Playercross.
    /// </summary>
    public void PlayerMove()
    {
        // The combo addition is scaled by the truncated scoreMultiple; the second character gets
        // double outside recharge and time mode.
        if (myplayer[1].activeSelf && isqiehuan == false && !GameManger._instance.isTimeMode)
        {
            mSetLianjinum(2 * (int)GameSetting.scoreMultiple);
        }
        else
        {
            mSetLianjinum(1 * (int)GameSetting.scoreMultiple);
        }
        int scorelianji = 1;
        // AtkValue returns 0 unless isboss, isattack or iscrossatk is set, so ordinary jump steps
        // produce no popup and InstanceAtkUi skips them.
        int atk = AtkValue();
        InstanceAtkUi(atk);
        // With effects closed the base is 1×, 2× for the second character, and (int)(1.5 ×
        // multiple) for the first or third outside time mode, which wins whenever one of those is
        // active.
        if (GameSetting.closeEffect)
        {
            scorelianji = 1 * (int)GameSetting.scoreMultiple;
            if (myplayer[1].activeSelf && isqiehuan == false && !GameManger._instance.isTimeMode)
            {
                scorelianji = 2 * (int)GameSetting.scoreMultiple;
            }
            if (myplayer[0].activeSelf || myplayer[2].activeSelf)
            {
                if (!GameManger._instance.isTimeMode)
                {
                    scorelianji = 1 * (int)(1.5f * (int)GameSetting.scoreMultiple);
                }
            }
        }
        else
        {
            // With effects on, a multiple of 10 gives (int)15 + (int)1 = 16 and the second
            // character 20 + 2 = 22; a multiple of 2 gives 3 and 4.
            scorelianji = (int)(1.5f * (int)GameSetting.scoreMultiple) + (int)((int)GameSetting.scoreMultiple * 0.1f);
            if (myplayer[1].activeSelf && isqiehuan == false && !GameManger._instance.isTimeMode)
            {
                scorelianji = 2 * (int)GameSetting.scoreMultiple + (int)(2 * (int)GameSetting.scoreMultiple * 0.1f);
            }
            else
            {
                scorelianji = (int)(1.5f * (int)GameSetting.scoreMultiple) + (int)((int)GameSetting.scoreMultiple * 0.1f);
            }
        }


        // Each move lowers healing by jiaXueNum / 300, so from the base value it reaches the 0.7 ×
        // jiaXueNum floor after 90 moves.
        kouxuetime -= 0.25f / 75 * GameSetting.jiaXueNum;
        move_num++;
        if (kouxuetime <= 0.7 * GameSetting.jiaXueNum)
        {
            kouxuetime = 0.7f * GameSetting.jiaXueNum;//回血时间限制在 0.7f
        }
        // Combo tiers multiply the move score: with a base of 3, a combo of 40 adds 12 and a combo
        // of 120 adds 42.
        if (num_lianji >= 15 && num_lianji < 30)
        {
            score += 2 * scorelianji;
        }
        else if (num_lianji >= 30 && num_lianji < 60)
        {
            score += 4 * scorelianji;
        }
        else if (num_lianji >= 60 && num_lianji < 100)
        {
            score += 8 * scorelianji;
        }
        else if (num_lianji >= 100)
        {
            score += 14 * scorelianji;
        }
        else
        {
            score += scorelianji;
        }
        // At or above num_blood healing is reduced by 0.5; below it the second character heals
        // 1.2×, e.g. 2.4 instead of 2.
        if (GameManger.num_lifetime >= GameManger.num_blood)
        {
            GameManger.num_lifetime += kouxuetime - 0.5f;
        }
        else
        {
            if (myplayer[1].activeSelf && isqiehuan == false && !GameManger._instance.isTimeMode)
            {
                GameManger.num_lifetime += kouxuetime * 1.2f;
            }
            else
            {
                GameManger.num_lifetime += kouxuetime;
            }
        }
        //攻击
        if (GameManger.Gameiskanguai && !GameManger._instance.isChenNianBoss)
        {
            GameManger._instance.ChangeWeatherPos();
            if (ismove != true)
            {
                ismove = true;
            }


            // The eighth counted action of the third character triggers an eight-step cross, 0.1 s
            // apart.
            if (num_xuejiskill == 8)
            {
                StartCoroutine(Playercross(8, 0.1f));
                num_xuejiskill = 0;
            }


            // Passing false schedules both pose sets to be cleared 0.3 s later, so a pose set for
            // this step does not linger.
            StartCoroutine(PlayerAnimation(transform.gameObject, "playerattack", false));
            StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", false));
            // Restarts the enemy timeout because the player just acted.
            time = 0;
            if (floorcreat.movelist.Count > 0)
            {
                targetfloors.Add(floorcreat.movelist[0]);
                floorcreat.movelist.RemoveAt(0);
                test();

            }
            else
            {
                ismove = false;

            }
        }
        else
        {
            if (num_xuejiskill == 8)
            {
                StartCoroutine(Playercross(8, 0.1f));
                num_xuejiskill = 0;
            }
            // ChenNian boss mode: the front floor is told to move to the player, and the front
            // entries of all three floor lists are dropped together to keep them aligned.
            floorcreat.floorlist[0].GetComponent<BossChenNianFloorMove>().MoveTo(transform.position);

            floorcreat.movelist.RemoveAt(0);
            floorcreat.floorlist.RemoveAt(0);
            floorcreat.enmylist.RemoveAt(0);

            BossManager._instance.bossLifeValue -= playerDamage;
            // Each hit adds the accumulated bonus to every remaining floor's speed, so after three
            // hits a floor present throughout has gained 0.1 + 0.2 + 0.3 = 0.6.
            GameManger._instance.chenNianBossAddSpeed += 0.1f;
            for (int i = 0; i < floorcreat.floorlist.Count; i++)
            {
                floorcreat.floorlist[i].GetComponent<BossChenNianFloorMove>().speed += GameManger._instance.chenNianBossAddSpeed;
            }
            // Boss life is drawn across three bands by thirds of lastBossLifeValue: with 300, life
            // 250 drains the yellow slider, 150 zeroes yellow and drains violet, 50 zeroes violet
            // and drains red.
            if (BossManager._instance.bossLifeValue >= BossManager._instance.lastBossLifeValue * 2 / 3)
            {
                BossManager._instance.bossLifeSliderYellow.value -= playerDamage;
            }
            if ((BossManager._instance.bossLifeValue < BossManager._instance.lastBossLifeValue * 2 / 3) && BossManager._instance.bossLifeValue >= BossManager._instance.lastBossLifeValue / 3)
            {
                BossManager._instance.bossLifeSliderYellow.value = 0;
                BossManager._instance.bossLifeSliderViolet.value -= playerDamage;
            }
            if (BossManager._instance.bossLifeValue < BossManager._instance.lastBossLifeValue / 3)
            {
                BossManager._instance.bossLifeSliderViolet.value = 0;
                BossManager._instance.bossLifeSliderRed.value -= playerDamage;
            }
            // On death the floors stop and receive BossDie, and the bonus speed is cleared so it
            // does not carry over.
            if (BossManager._instance.bossLifeValue <= 0)
            {
                GameManger._instance.gamememu.SetActive(false);
                GameManger.num_lifetime = 100;
                BossManager._instance.transform.GetChild(0).GetComponent<Animator>().SetBool("die", true);
                BossManager._instance.transform.GetChild(1).GetComponent<Animator>().SetBool("die", true);
                if (GameManger._instance.isBossScence && GameManger._instance.isChenNianBoss)
                {
                    GameManger._instance.chenNianBossAddSpeed = 0;
                    for (int i = 0; i < floorcreat.floorlist.Count; i++)
                    {
                        floorcreat.floorlist[i].GetComponent<BossChenNianFloorMove>().speed = 0;
                        floorcreat.floorlist[i].GetComponent<BossChenNianFloorMove>().BossDie();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Coroutine that drives the character's Animator bools: istrue sets the named state at once,
    /// false waits briefly and clears it. The passed object is replaced by its child at
    /// GameManger.player_num, so it must hold the three characters as children in that order.
    /// </summary>
    public IEnumerator PlayerAnimation(GameObject gb, string name, bool istrue)
    {
        gb = gb.transform.GetChild(GameManger.player_num).gameObject;
        if (name == "playerattack")
        {
            if (istrue)
            {
                // The first draw is always replaced: after pose 0 the pick is 1 or 2, after pose 2
                // it is 0 or 1, after 1 it is 0, because the integer Random.Range excludes its
                // upper bound.
                int randomnum = Random.Range(0, 3);

                if (lastattack == 0)//攻击动作随机
                {
                    randomnum = Random.Range(1, 3);
                }
                else if (lastattack == 2)
                {
                    randomnum = Random.Range(0, 2);
                }
                else
                {
                    randomnum = 0;
                }

                if (randomnum == 0)
                {
                    // Plays the matching strike effect, sets exactly one of the three attack
                    // bools, and, for an ordinary enemy outside boss fights, plays its hit
                    // reaction on child 1.
                    GameManger._instance.jisui[0].Play();
                    if (gb.activeSelf)
                    {
                        gb.transform.GetComponent<Animator>().SetBool("attack1", true);
                        gb.transform.GetComponent<Animator>().SetBool("attack2", false);
                        gb.transform.GetComponent<Animator>().SetBool("attack3", false);
                    }

                    if (GameManger.player_num == 0)
                    {
                        GameManger._instance.bairenattacktexiao[0].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                            }
                        }
                    }
                    else if (GameManger.player_num == 1)
                    {
                        GameManger._instance.daokuangattacktexiao[0].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                            }
                        }
                    }
                    else if (GameManger.player_num == 2)
                    {
                        GameManger._instance.xuejiattacktexiao[0].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                            }
                        }
                    }
                }
                else if (randomnum == 1)
                {
                    GameManger._instance.jisui[1].Play();
                    if (gb.activeSelf)
                    {
                        gb.transform.GetComponent<Animator>().SetBool("attack2", true);
                        gb.transform.GetComponent<Animator>().SetBool("attack1", false);
                        gb.transform.GetComponent<Animator>().SetBool("attack3", false);
                    }
                    if (GameManger.player_num == 0)
                    {
                        GameManger._instance.bairenattacktexiao[1].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击2", 0, 0);
                            }
                        }
                    }
                    else if (GameManger.player_num == 1)
                    {
                        // The second character's middle pose plays two strike effects at once.
                        GameManger._instance.daokuangattacktexiao[1].Play();
                        GameManger._instance.daokuangattacktexiao[2].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击2", 0, 0);
                            }
                        }
                    }
                    else if (GameManger.player_num == 2)
                    {
                        GameManger._instance.xuejiattacktexiao[1].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                            }
                        }
                    }
                }
                else if (randomnum == 2)
                {
                    if (gb.activeSelf)
                    {
                        gb.transform.GetComponent<Animator>().SetBool("attack3", true);
                        gb.transform.GetComponent<Animator>().SetBool("attack1", false);
                        gb.transform.GetComponent<Animator>().SetBool("attack2", false);
                    }
                    GameManger._instance.jisui[2].Play();
                    if (GameManger.player_num == 0)
                    {
                        GameManger._instance.bairenattacktexiao[2].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击3", 0, 0);
                            }
                        }
                    }
                    if (GameManger.player_num == 1)
                    {
                        GameManger._instance.daokuangattacktexiao[3].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击3", 0, 0);
                            }
                        }
                    }
                    else if (GameManger.player_num == 2)
                    {
                        GameManger._instance.xuejiattacktexiao[2].Play();
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                            {
                                floorcreat.enmylist[0].transform.GetChild(1).gameObject.SetActive(true);
                                floorcreat.enmylist[0].transform.GetChild(1).GetComponent<Animator>().Play("被刀狂攻击1", 0, 0);
                            }
                        }
                    }
                }
                lastattack = randomnum;
            }
            else
            {

                // Clearing waits 0.3 s so the pose has time to play; the activeSelf check leaves a
                // hidden character's Animator alone.
                yield return new WaitForSeconds(0.3f);
                if (gb.activeSelf)
                {
                    gb.transform.GetComponent<Animator>().SetBool("attack1", false);
                    gb.transform.GetComponent<Animator>().SetBool("attack2", false);
                    gb.transform.GetComponent<Animator>().SetBool("attack3", false);
                }
            }
        }
        if (name == "playerjump")
        {
            if (istrue)
            {
                // Jumps share lastattack with attacks, so the jump pose avoids repeating whichever
                // pose either kind played last.
                int randomnum = Random.Range(0, 3);
                if (lastattack == 0)
                {
                    randomnum = Random.Range(1, 3);
                }
                else if (lastattack == 2)
                {
                    randomnum = Random.Range(0, 2);
                }
                else
                {
                    randomnum = 0;
                }
                if (randomnum == 0)
                {
                    gb.transform.GetComponent<Animator>().SetBool("jump", true);
                    GameManger._instance.jumptexiao.Play();
                }
                else if (randomnum == 1)
                {
                    gb.transform.GetComponent<Animator>().SetBool("jump1", true);
                    GameManger._instance.jumptexiao.Play();
                }
                else if (randomnum == 2)
                {
                    gb.transform.GetComponent<Animator>().SetBool("jump2", true);
                    GameManger._instance.jumptexiao.Play();
                }
                lastattack = randomnum;
            }
            else
            {
                yield return new WaitForSeconds(0.3f);
                if (gb.activeSelf)
                {
                    gb.transform.GetComponent<Animator>().SetBool("jump", false);
                    gb.transform.GetComponent<Animator>().SetBool("jump1", false);
                    gb.transform.GetComponent<Animator>().SetBool("jump2", false);
                }
            }
        }
        if (name == "playerbeaten")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("beaten", true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                gb.transform.GetComponent<Animator>().SetBool("beaten", false);
            }
        }
        if (name == "playerjumpright")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("jump_right", true);
            }
            else
            {
                yield return new WaitForSeconds(0.2f);
                gb.transform.GetComponent<Animator>().SetBool("jump_right", false);
            }
        }
        if (name == "playerjumpleft")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("jump_left", true);
            }
            else
            {
                yield return new WaitForSeconds(0.2f);
                gb.transform.GetComponent<Animator>().SetBool("jump_left", false);
            }
        }
        if (name == "playerpanpabeaten")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("panpa_beaten", true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                gb.transform.GetComponent<Animator>().SetBool("panpa_beaten", false);
            }
        }
        if (name == "playerrightbeaten")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("right_beaten", true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                gb.transform.GetComponent<Animator>().SetBool("right_beaten", false);
            }
        }
        if (name == "die")
        {
            if (istrue)
            {
                // Dying clears every action and fly bool so no other state competes with the death
                // animation.
                gb.transform.GetComponent<Animator>().SetBool("die", true);
                gb.transform.GetComponent<Animator>().SetBool("attack1", false);
                gb.transform.GetComponent<Animator>().SetBool("attack2", false);
                gb.transform.GetComponent<Animator>().SetBool("attack3", false);
                gb.transform.GetComponent<Animator>().SetBool("jump", false);
                gb.transform.GetComponent<Animator>().SetBool("jump1", false);
                gb.transform.GetComponent<Animator>().SetBool("jump2", false);
                gb.transform.GetComponent<Animator>().SetBool("beaten", false);
                gb.transform.GetComponent<Animator>().SetBool("fly", false);
            }
            else
            {
                gb.transform.GetComponent<Animator>().SetBool("die", false);
            }
        }
        if (name == "fly")
        {
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool("fly", true);
            }
            else
            {
                gb.transform.GetComponent<Animator>().SetBool("fly", false);
            }
        }
        if (name == "bossbeaten")
        {
            // Chooses one of three beaten bools at random; the clearing path clears all three
            // after 0.1 s, since its own random pick may differ from the one set.
            int randomnum = Random.Range(0, 3);//3-1
            string strname = "beaten01";
            if (randomnum == 0)
            {
                strname = "beaten01";
            }
            else if (randomnum == 1)
            {
                strname = "beaten02";
            }
            else if (randomnum == 2)
            {
                strname = "beaten03";
            }
            if (istrue)
            {
                gb.transform.GetComponent<Animator>().SetBool(strname, true);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                // Unity reports a destroyed object as null, so this skips the clear if the
                // character was destroyed during the wait.
                if (gb != null)
                {
                    gb.transform.GetComponent<Animator>().SetBool("beaten01", false);
                    gb.transform.GetComponent<Animator>().SetBool("beaten02", false);
                    gb.transform.GetComponent<Animator>().SetBool("beaten03", false);
                }
            }
        }
    }
    /// <summary>
    /// Shakes the object for 0.2 s with strength 40, 10 vibrations and randomness 90, without
    /// snapping.
    /// </summary>
    public void Shake(GameObject shakegb)
    {
        shakegb.transform.DOShakePosition(0.2f, 40, 10, 90, false);
    }
    /// <summary>
    /// Picks a random attack clip for the active character; if several are active the last check
    /// wins, and with none it uses clip 0. The clip is assigned even when sound effects are off.
    /// </summary>
    public void PlayerAttackMusic()
    {
        int myrandomnum = 0;
        if (myplayer[0].activeSelf)
        {
            myrandomnum = Random.Range(0, 2);
        }
        if (myplayer[1].activeSelf)
        {
            myrandomnum = Random.Range(2, 4);
        }
        if (myplayer[2].activeSelf)
        {
            myrandomnum = Random.Range(4, 6);
        }
        GetComponent<AudioSource>().clip = music_attack[myrandomnum];
        if (Uimanager.soundeffect)
        {
            GetComponent<AudioSource>().Play();
        }
    }
    public void PlayerJumpMusic()
    {
        // The integer Random.Range excludes the length, so every clip index is reachable and none
        // out of range.
        int randomnum = Random.Range(0, music_jump.Length);
        GetComponent<AudioSource>().clip = music_jump[randomnum];
        if (Uimanager.soundeffect)
        {
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Ends the run: shows the final score, raises the GameManger flags, and restores normal time
    /// in case a cross slowdown was running.
    /// </summary>
    public void Playerdie()
    {
        textshowscore.text = "" + score;
        GameManger.GameOver = true;
        GameManger.tongjifenshu = true;
        crosstweener.Kill();
        Time.timeScale = 1;
        time = 0;
    }
    public void OnAttackButtonDown()
    {

        // In a boss scene, presses advance normally while the boss is moving and strike the boss
        // while it is paused at the player.
        if (GameManger._instance.isBossScence)
        {
            if (BossManager._instance.isBossMove)
            {
                AttackButton();

            }
            else
            {
                OnBossButtonDown();
            }

        }
        else
        {
            this.AttackButton();
        }
    }
    /// <summary>
    /// Turns a press into a request that JudgePlayerMove handles, or into steering while flying. It
    /// also cancels any cross slowdown, playing the end sound if time was slowed.
    /// </summary>
    public void AttackButton()
    {
        mAtNum++;
        if (!isfly)
        {
            crosstweener.Kill();
            if (Time.timeScale < 1)
            {
                Time.timeScale = 1;
                GameManger._instance.au_chuansuoend.Play();
            }
            GameManger._instance.cameraraodong.SetActive(false);
            // No attack request while a jump is pending or a move is in progress, so one frame
            // resolves at most one action.
            if (!isjump && !ismove)
            {
                isattack = true;
            }
            if (!isinvincible)
            {
                lianjiUI.huibuhuiduan = true;

            }
            // Pressing during the landing tween skips the rest of it.
            if (flytweener != null && flytweener.IsPlaying())
            {
                flytweener.Kill();
                fangchuban.SetActive(false);
            }
        }
        else
        {
            // While flying, attack steers right for handedness 0 and left otherwise; the flag
            // stays set until SetLeftAndRight or a SetLeft/SetRight(false) call.
            if (Uimanager.myhandedness == 0)
            {
                SetRight(true);
            }
            else
            {
                SetLeft(true);
            }
        }
    }
    /// <summary>
    /// Same routing as OnAttackButtonDown, but the jump counter is bumped before it.
    /// </summary>
    public void OnJumpButtonDown()
    {
        mJuNum++;
        if (GameManger._instance.isBossScence)
        {
            if (BossManager._instance.isBossMove)
            {
                JumpButton();

            }
            else
            {
                OnBossButtonDown();
            }

        }
        else
        {
            JumpButton();
        }
    }
    /// <summary>
    /// Jump counterpart of AttackButton; while flying it steers to the opposite side from attack.
    /// </summary>
    public void JumpButton()
    {
        if (!isfly)
        {
            crosstweener.Kill();
            if (Time.timeScale < 1)
            {
                Time.timeScale = 1;
                GameManger._instance.au_chuansuoend.Play();
            }

            GameManger._instance.cameraraodong.SetActive(false);
            if (!isattack && !ismove)
            {
                isjump = true;
            }
            if (!isinvincible)
            {
                lianjiUI.huibuhuiduan = true;

            }
        }
        else
        {
            if (Uimanager.myhandedness == 0)
            {
                SetLeft(true);
            }
            else
            {
                SetRight(true);
            }
        }
    }
    /// <summary>
    /// Tilt steering during flight: x speed is 20 times the horizontal acceleration; outside ±3 a
    /// small extra nudge is applied and the position is then clamped, so the clamp decides the
    /// result.
    /// </summary>
    public void MobileControl()
    {
        if (isfly)
        {
            transform.Translate(new Vector3(20 * Input.acceleration.x, 0, 0) * Time.deltaTime);//手机加速度
            if (transform.position.x > 3)
            {
                transform.Translate(new Vector3(5f * Input.acceleration.x, 0, 0) * Time.deltaTime);//手机加速度
                transform.position = new Vector3(3, transform.position.y, transform.position.z);
            }
            else if (transform.position.x < -3)
            {

                transform.Translate(new Vector3(5f * Input.acceleration.x, 0, 0) * Time.deltaTime);//手机加速度
                transform.position = new Vector3(-3, transform.position.y, transform.position.z);
            }
        }
    }
    /// <summary>
    /// Desktop controls: Z and X act as the attack and jump buttons on the ground unless the
    /// overlay is up; in flight, holding them moves 10 units per second left or right within ±3.
    /// </summary>
    public void ComperterControl()
    {
        if (!isfly)
        {
            if (Input.GetKeyDown(KeyCode.Z) && fangchuban.gameObject.activeSelf == false)
            {
                OnAttackButtonDown();
                // Repeats the slowdown cancel after the button call, so the key restores normal
                // time even when the press went to the boss.
                crosstweener.Kill();
                Time.timeScale = 1;
                GameManger._instance.cameraraodong.SetActive(false);
            }
            else if (Input.GetKeyDown(KeyCode.X) && fangchuban.gameObject.activeSelf == false)
            {
                OnJumpButtonDown();
                crosstweener.Kill();
                Time.timeScale = 1;
                GameManger._instance.cameraraodong.SetActive(false);
            }
        }
        else
        {
            if (Input.GetKey(KeyCode.Z))
            {
                transform.Translate(new Vector3(-10f, 0, 0) * Time.deltaTime);
            }
            else if (Input.GetKey(KeyCode.X))
            {
                transform.Translate(new Vector3(10f, 0, 0) * Time.deltaTime);
            }
            if (transform.position.x > 3)
            {
                transform.position = new Vector3(3, transform.position.y, transform.position.z);
            }
            else if (transform.position.x < -3)
            {
                transform.position = new Vector3(-3, transform.position.y, transform.position.z);
            }
        }
    }
    /// <summary>
    /// Steps onto targetfloors[0]. A "yufloor" starts a flight and stays queued for the landing to
    /// consume; any other floor is tweened to, its front pickup or enemy is applied through
    /// Cheakenmy, and it is removed from targetfloors and floorcreat.floorlist.
    /// </summary>
    public void test()
    {
        if (GameManger.Gameiskanguai)
        {
            testmovernum++;
            if (targetfloors[0].tag == "yufloor")
            {
                // Time mode: a yufloor adds 10 seconds, or 5 if there was a miss since the last
                // one.
                if (GameManger._instance.isTimeMode)
                {
                    if (!GameManger._instance.timeModeShiWu)
                    {
                        GameManger._instance.timeModeTimer += 10;
                        GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "+10";
                        GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
                    }
                    else
                    {
                        GameManger._instance.timeModeTimer += 5;
                        GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "+5";
                        GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
                    }
                    GameManger._instance.timeModeTimer_Ui.text = GameManger._instance.timeModeTimer.ToString("f1") + "s";
                    GameManger._instance.timeModeShiWu = false;
                }

                // Each flight counts as a level, and the best is persisted through PlayerPrefs
                // when beaten.
                GameManger._instance.level_num += 1;
                //bestlevel
                if (PlayerPrefs.GetInt("bestlevel", 0) < GameManger._instance.level_num)
                {
                    PlayerPrefs.SetInt("bestlevel", GameManger._instance.level_num);
                }
                Time.timeScale = 1;
                cameracontrol._instance.PlayerFlyCamera();
                cameracontrol._instance.saveMyCameraParameter();
                if (GameSetting.frist_fly == 0)
                {
                    GameManger._instance.frist_flyMemu.SetActive(true);
                }
                stopfly = false;
                isfly = true;

                GameSetting.currentlevelnum += 1;
                oncelevel += 1;
                // Reaching targetLevelNum flights ends the run as a success outside time mode.
                if (oncelevel >= GameManger._instance.targetLevelNum && !GameManger._instance.isTimeMode)
                {
                    GameManger._instance.isSuccess = true;
                    StartCoroutine(GameManger._instance.OnGameOver(1));
                }

                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
                playercurrentposition = transform.position;
                // Sky tweens last as long as the flight: the distance to the landing floor divided
                // by flyspeed, e.g. 60 units at 15 takes 4 s.
                GameManger._instance.GetComponent<Camera>().DOColor(GameManger._instance.targetSkycolor, (floorcreat.floorlist[0].transform.position.z - transform.position.z) / flyspeed);
                GameManger._instance.mycloud.DOColor(GameManger._instance.targetSkycolor, (floorcreat.floorlist[0].transform.position.z - transform.position.z) / flyspeed);
                RenderSettings.fogColor = GameManger._instance.targetSkycolor;
                StartCoroutine(PlayerAnimation(transform.gameObject, "fly", true));//飞行动画
                lianjiUI.huibuhuiduan = false;
                GameManger._instance.lifetime = false;
                movetime = 10;
                // Lighting and texture offset follow chooeslevel_num, with 0 to 11 using the same
                // ambient index and -1 using index 12.
                if (GameSetting.chooeslevel_num == 1)
                {
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[1];
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                }
                if (GameSetting.chooeslevel_num == 0)
                {
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[0];
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                }
                if (GameSetting.chooeslevel_num == 2)
                {
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[2];
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                }
                if (GameSetting.chooeslevel_num == 3)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[3];
                }
                if (GameSetting.chooeslevel_num == 4)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[4];
                }
                if (GameSetting.chooeslevel_num == 5)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[5];
                }
                if (GameSetting.chooeslevel_num == 6)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[6];
                }
                if (GameSetting.chooeslevel_num == 7)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[7];
                }
                if (GameSetting.chooeslevel_num == 8)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[8];
                }
                if (GameSetting.chooeslevel_num == 9)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[9];
                }
                if (GameSetting.chooeslevel_num == 10)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[10];
                }
                if (GameSetting.chooeslevel_num == 11)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[11];
                }
                if (GameSetting.chooeslevel_num == -1)
                {
                    GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                    RenderSettings.ambientLight = GameManger._instance.lightAmbient[12];
                }

            }
            else if (!isfly)
            {
                if (GameManger._instance.isBossScence && BossManager._instance.isHenNianBoss)
                {
                    BossManager._instance.playerTW.Kill();
                }
                // Ground step: tween to the floor in 0.15 s and copy its rotation, mirroring z for
                // a floor whose "guzhen" parent is turned 180°.
                movetime = 0.15f;
                tweener = transform.DOMove(targetfloors[0].transform.position, movetime);
                if (!GameManger._instance.isBossScence)
                {
                    if (targetfloors[0].transform.parent.transform.eulerAngles.y == 180 && targetfloors[0].transform.parent.tag == "guzhen")
                    {
                        transform.eulerAngles = new Vector3(targetfloors[0].transform.localEulerAngles.x, targetfloors[0].transform.localEulerAngles.y, -targetfloors[0].transform.localEulerAngles.z);
                    }
                    else
                    {
                        transform.eulerAngles = floorcreat.floorlist[0].transform.localEulerAngles;
                    }
                }
                else
                {
                    transform.eulerAngles = floorcreat.floorlist[0].transform.localEulerAngles;
                }
                if (GameManger._instance.isBossScence && BossManager._instance.isHenNianBoss)
                {
                    // In the HenNian fight the player rides the floor as a child, snapped to its
                    // origin.
                    transform.SetParent(targetfloors[0].transform);
                    transform.localPosition = Vector3.zero;
                }

                // The queue entry is removed before Cheakenmy and floorcreat.floorlist only after
                // it, so the lists stay aligned with the entry just handled.
                targetfloors.RemoveAt(0);
                if (floorcreat.enmylist.Count > 0)
                {
                    Cheakenmy(floorcreat.enmylist[0]);
                }
                floorcreat.floorlist.RemoveAt(0);
            }
            ismove = false;
        }

    }
    /// <summary>
    /// Per frame: turns a pending iscross into a new Playercross or an extension of the running
    /// one, and drives the cross bar's blinking.
    /// </summary>
    public void PlayerIsCross()
    {
        if (iscross)
        {
            crosstweener.Kill();
            // Time only resumes here if the first-scroll panel has already been seen; otherwise
            // the pause from Cheakenmy holds.
            if (GameSetting.frist_juanzhou == 1)
            {
                Time.timeScale = 1;
            }
            iszidantimer = false;
            GameManger._instance.au_chuansuostar.Play();
            fangchuban.SetActive(true);
            // If the start particle is still playing and no cross is running, neither branch runs
            // and iscross stays true, so it is retried each frame until the particle stops.
            if (texiao_juanzhou.GetComponent<ParticleSystem>().isStopped && crossnumber == 0)
            {
                StartCoroutine(Playercross(num_cross, 0.1f));
                iscross = false;
            }
            else if (crossnumber != 0)
            {

                // Extending a running cross: 20 remaining plus 30 new gives 50 steps and a bar
                // time of 5 s.
                crossnumber += num_cross;
                iscross = false;
                cross_time = crossnumber * 0.1f;//x的时间控制 
            }
        }
        // Below 0.1 of scale the bar starts blinking; otherwise its Animator is stopped.
        if (crossshow.transform.localScale.y < 0.1f)
        {
            crosstu.enabled = true;
            crosstu.SetBool("play", true);
        }
        else
        {
            if (crosstu.transform.gameObject.activeSelf)
            {
                crosstu.SetBool("play", false);
            }
            crosstu.enabled = false;
        }
    }
    public void PlayerIsWuDi()
    {
        if (iswudi)
        {
            invincible();
        }
    }
    /// <summary>
    /// During flight moves the player forward along a parabola toward the landing floor and, within
    /// 8 units, lands once: ends flight state, tweens onto the queued floor and applies that
    /// level's lighting, weather and camera mode.
    /// </summary>
    public void PlayerIsFly()
    {
        float playerflyz = transform.position.z;
        if (isfly)
        {
            if (crosstweener != null && crosstweener.IsPlaying())
            {
                crosstweener.Kill();
                Time.timeScale = 1;
            }
            // Forward speed is flyspeed per second of scaled time.
            playerflyz = playerflyz + Time.deltaTime * flyspeed;
            // Flight heals 0.2 per frame while at or below num_blood, 12 per second at the 60 fps
            // target.
            if (GameManger.num_lifetime <= GameManger.num_blood)
            {
                GameManger.num_lifetime += (0.2f);
            }
            if ((floorcreat.floorlist[0].transform.position.z - transform.position.z) >= 8 && Time.timeScale > 0)
            {
                // Height follows k × (z − mid)² + 16.9, with k from floorcreat.flyCurveCoefficient
                // and mid halfway between the takeoff and landing z, so the path is symmetric
                // about the midpoint. It only updates while at least 8 units remain and time is
                // not paused.
                transform.position = new Vector3(transform.position.x, floorcreat.flyCurveCoefficient * ((playerflyz - (playercurrentposition.z + floorcreat.floorlist[0].transform.position.z) / 2) * (playerflyz - (playercurrentposition.z + floorcreat.floorlist[0].transform.position.z) / 2)) + 18.3f - 1.4f, playerflyz);
            }
            // Landing ends flight, grants 1.5 s of invincibility, reopens the life drain and
            // zeroes the curve coefficient for the next flight.
            if ((floorcreat.floorlist[0].transform.position.z - transform.position.z) < 8)
            {
                tweener.Kill();
                isfly = false;
                isinvincible = true;
                StartCoroutine(setwuditime(1.5f));
                floorcreat.flyCurveCoefficient = 0f;
                lianjiUI.huibuhuiduan = true;
                fangchuban.SetActive(false);
                GameManger._instance.lifetime = true;
                cameracontrol._instance.cameramovedoKill2();
                cameracontrol._instance.mycameratweenerview2 = null;
            }
            // The landing block runs once per flight because stopfly is set at its end and cleared
            // only at the next takeoff.
            if ((floorcreat.floorlist[0].transform.position.z - transform.position.z) < 8 && stopfly == false)
            {
                Debug.Log(cameracontrol._instance.y);
                if (GameSetting.frist_fly == 0)
                {
                    GameManger._instance.frist_flyMemu.SetActive(false);
                    GameSetting.frist_fly = 1;
                    PlayerPrefs.SetInt("frist_fly", GameSetting.frist_fly);
                }
                if (targetfloors.Count > 0)
                {

                    tweener.Kill();

                    StartCoroutine(PlayerAnimation(transform.gameObject, "fly", false));
                    // Lands at height 0 on the queued floor; that floor is consumed here rather
                    // than in test.
                    Vector3 target = new Vector3(targetfloors[0].transform.position.x, 0, targetfloors[0].transform.position.z);
                    flytweener = this.transform.DOMove(target, 0.2f);
                    targetfloors.RemoveAt(0);
                    floorcreat.floorlist.RemoveAt(0);
                    if (floorcreat.enmylist.Count > 0)
                    {
                        Cheakenmy(floorcreat.enmylist[0]);
                    }
                    // Each level look sets the ambient light, texture offset, weather objects and
                    // isguzhen flag, moves the weather 10 units ahead, and updates jiesuo_num:
                    // levels 1 and 2 raise it to their number if it is below that and not -1, the
                    // others except 0 set it to -1.
                    if (GameSetting.chooeslevel_num == 1)
                    {
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[1];
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        cruentlevel = 1;
                        GameManger._instance.myweather.SetActive(true);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        GameManger._instance.au_yuye.Play();
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        if (GameSetting.jiesuo_num < 1 && GameSetting.jiesuo_num != -1)
                        { 
                        GameSetting.jiesuo_num = 1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                         }
                    }
                    // Level 0 enables its own fog and, unlike most levels, leaves jiesuo_num
                    // untouched.
                    if (GameSetting.chooeslevel_num == 0)
                    {
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[0];
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                        GameManger._instance.level1fog.SetActive(true);
                        cruentlevel = 0;
                        cameracontrol._instance.isguzhen = false;
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);

                    }
                    if (GameSetting.chooeslevel_num == 2)
                    {
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[2];
                        cruentlevel = 2;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                        cameracontrol._instance.isguzhen = false;
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(true);
                        GameManger._instance.mysnow.SetActive(true);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        GameManger._instance.au_xuefeng.Play();
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);

                        if (GameSetting.jiesuo_num < 2 && GameSetting.jiesuo_num != -1)
                        { 
                            GameSetting.jiesuo_num = 2;
                            GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                        }

                    }
                    if (GameSetting.chooeslevel_num == 3)
                    {
                        cruentlevel = 3;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[3];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        // From level 3 on the camera is switched with ChangerCamera; levels 5 and
                        // -1 still clear isguzhen while the rest set it.
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 4)
                    {

                        cruentlevel = 4;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[4];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 5)
                    {
                        cruentlevel = 5;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[5];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(true);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = false;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 6)
                    {
                        cruentlevel = 6;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[6];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 7)//yushi
                    {
                        cruentlevel = 7;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[7];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 8)//xiaoxiongmao
                    {
                        cruentlevel = 8;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[8];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 9)//hunhuo
                    {
                        cruentlevel = 9;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[9];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 10)//cangyuan
                    {
                        cruentlevel = 10;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[10];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);

                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == 11)//chuanshuodiyu
                    {
                        cruentlevel = 11;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[11];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = true;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    if (GameSetting.chooeslevel_num == -1)//chuansongmen
                    {
                        cruentlevel = 12;
                        GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
                        RenderSettings.ambientLight = GameManger._instance.lightAmbient[12];
                        GameManger._instance.myweather.SetActive(false);
                        GameManger._instance.level2fog.SetActive(false);
                        GameManger._instance.mysnow.SetActive(false);
                        GameManger._instance.level3fog.SetActive(false);
                        GameManger._instance.level1fog.SetActive(false);
                        GameManger._instance.myshuye.SetActive(false);
                        cameracontrol._instance.ChangerCamera();
                        cameracontrol._instance.isguzhen = false;
                        GameManger._instance.myweather.transform.position = new Vector3(GameManger._instance.myweather.transform.position.x, GameManger._instance.myweather.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.mysnow.transform.position = new Vector3(GameManger._instance.mysnow.transform.position.x, GameManger._instance.mysnow.transform.position.y, transform.position.z + 10f);
                        GameManger._instance.myfog.transform.position = new Vector3(GameManger._instance.myfog.transform.position.x, GameManger._instance.myfog.transform.position.y, transform.position.z + 10f);
                        GameSetting.jiesuo_num = -1;
                        GameManger._instance.CheakCurrentIntTaskValue2(18, GameSetting.jiesuo_num);
                    }
                    // Marks the landing done and restores the camera parameters saved at takeoff.
                    stopfly = true;
                    Debug.Log(GameSetting.jiesuo_num + "GameSetting.jiesuo_num");
                    Debug.Log(cameracontrol._instance.y);
                    cameracontrol._instance.cameramovedoKill();
                    cameracontrol._instance.loadMyCameraParameter();
                }
            }
        }
    }
    /// <summary>
    /// Moves the camera for the new combo unless the second view tween is still playing or this is
    /// a boss scene, and always lets GameManger update the combo effects.
    /// </summary>
    public void CheakLianjinum()
    {

        if (cameracontrol._instance.mycameratweenerview2 != null)
        {
            if (cameracontrol._instance.mycameratweenerview2.IsPlaying())
            {

            }
            else
            {
                if (!GameManger._instance.isBossScence)
                {
                    cameracontrol._instance.MyCameraMove();
                }
            }
            GameManger._instance.JudgeLianjiOfTexiao();
        }
        else
        {
            if (!GameManger._instance.isBossScence)
            {
                cameracontrol._instance.MyCameraMove();
            }
            GameManger._instance.JudgeLianjiOfTexiao();
        }
    }
    /// <summary>
    /// addnum 0 breaks the combo and resets all combo counters and the ChenNian floor speed to 30;
    /// any other value adds to the combo and to the ten-second window count.
    /// </summary>
    public void mSetLianjinum(int addnum)
    {
        if (addnum == 0)
        {
            num_lianji = 0;
            num_xuejiskill = 0;
            timeforlianji = 10f;
            CheakLianjinum();
            lianji_hanjiao = 0;
            lianji_Score = 0;
            if (GameManger._instance.isBossScence && GameManger._instance.isChenNianBoss)
            {
                GameManger._instance.chenNianBossAddSpeed = 0;
                for (int i = 0; i < floorcreat.floorlist.Count; i++)
                {
                    floorcreat.floorlist[i].GetComponent<BossChenNianFloorMove>().speed = 30;
                }
            }
        }
        else
        {
            num_lianji += addnum;
            numlianjifor10s += addnum;
            lianji_Score += 1;
            if (gb_lianji.GetComponent<Animator>().gameObject.activeInHierarchy == true)
            {
                gb_lianji.GetComponent<Animator>().SetTrigger("lianji");
            }
            CheakLianjinum();
            if (myplayer[1].activeSelf && isqiehuan == false)
            {
                lianji_hanjiao += 2;
            }
            else
            {
                lianji_hanjiao += 1;
            }
            lianji_Score_Max += (int)(lianji_Score * GameSetting.LianjiScoreM);
        }
    }
    /// <summary>
    /// Clears isinvincible after time seconds unless invincibility is active; several may overlap,
    /// and the first to finish clears it.
    /// </summary>
    public IEnumerator setwuditime(float time)
    {
        yield return new WaitForSeconds(time);
        if (!iswudi)
        {

            isinvincible = false;
        }
    }
    /// <summary>
    /// Resolves each frame's button requests. Outside invincibility it runs the 0.7 s enemy timeout
    /// and checks the pressed button against the front entry; while invincible any press advances.
    /// A wrong press or a timeout is first offered to Player1Skill's shield, then costs combo and
    /// life or time.
    /// </summary>
    public void JudgePlayerMove()
    {
        if (isattack || isjump)
        {
            // The first action starts the life drain and the enemy timeout for the rest of the
            // run.
            onecattack = true;
            GameManger._instance.lifetime = true;
        }
        if (!isinvincible && GameManger._instance.lifetime)
        {
            if (!GameManger.GameOver && onecattack)
            {
                // Only ordinary enemies strike back: the timer runs while the front entry is
                // tagged "enmy" outside boss and ChenNian fights.
                if (floorcreat.enmylist.Count != 0 && floorcreat.enmylist[0].tag == "enmy" && !isboss && !GameManger._instance.isChenNianBoss)
                {
                    time += Time.deltaTime;

                    if (time >= 0.7f)
                    {
                        // A shield charge absorbs the strike; otherwise the combo breaks and life
                        // drops by 10, by 3 when isXiaRen, by 1 in the tutorial, or the timer
                        // loses 5 seconds in time mode.
                        if (Player1Skill() == false)
                        {

                            time = 0;
                            // mSetLianjinum(0) also zeroes num_xuejiskill, so a break cancels
                            // progress toward the automatic cross.
                            mSetLianjinum(0);
                            if (!GameManger._instance.isTimeMode)
                            {
                                if (GameSetting.isJiaoCheng)
                                {
                                    GameManger.num_lifetime -= 1;
                                }
                                else if (GameSetting.isXiaRen)
                                {
                                    GameManger.num_lifetime -= 3;
                                }
                                else
                                {
                                    GameManger.num_lifetime -= 10;
                                }
                            }
                            else
                            {
                                GameManger._instance.timeModeTimer -= 5;
                                GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "-5";
                                GameManger._instance.timeModeShiWu = true;
                                GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
                            }
                            if (!GameManger._instance.isBossScence)
                            {
                                floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("attack");
                                floorcreat.enmylist[0].transform.GetChild(2).GetComponent<ParticleSystem>().Play();
                            }

                            // Setting then scheduling the clear plays the beaten pose for 0.1 s.
                            StartCoroutine(PlayerAnimation(transform.gameObject, "playerbeaten", true));
                            StartCoroutine(PlayerAnimation(transform.gameObject, "playerbeaten", false));
                            if (myplayer[0].activeSelf)
                            {
                                GameManger._instance.au_Shiwu[0].Play();
                            }
                            if (myplayer[1].activeSelf)
                            {
                                GameManger._instance.au_Shiwu[1].Play();
                            }
                            if (myplayer[2].activeSelf)
                            {
                                GameManger._instance.au_Shiwu[2].Play();
                            }
                        }
                        else
                        {
                            // The shield absorbed the strike: the timer restarts and the enemy
                            // still plays its attack.
                            time = 0;
                            if (!GameManger._instance.isBossScence)
                            {
                                floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("attack");
                                floorcreat.enmylist[0].transform.GetChild(2).GetComponent<ParticleSystem>().Play();
                            }
                        }
                    }
                }

                if (isattack && !isjump)
                {
                    // Attack is right when the front entry is tagged "enmy" or on layer 8, or the
                    // next floor is a yufloor; layer 8 also accepts a jump.
                    if (floorcreat.enmylist.Count > 0 && (floorcreat.enmylist[0].tag == "enmy" || floorcreat.enmylist[0].layer == 8 || floorcreat.floorlist[0].tag == "yufloor"))
                    {
                        if (!isqiehuan && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
                        {
                            num_xuejiskill += 1;
                        }
                        StartCoroutine(PlayerAnimation(transform.gameObject, "playerattack", true));
                        PlayerMove();
                        isattack = false;
                    }
                    else if (Player1Skill() == false)
                    {
                        // A wrong attack costs 4 × jiaXueNum life outside the easier modes and the
                        // enemy strikes back; with a shield charge the press is simply dropped.
                        miss.SetActive(true);
                        miss.GetComponent<Animator>().SetTrigger("shiwu");
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy")
                            {
                                floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("attack");
                            }
                        }
                        mSetLianjinum(0);
                        if (!GameManger._instance.isTimeMode)
                        {
                            if (GameSetting.isJiaoCheng)
                            {
                                GameManger.num_lifetime -= 1;
                            }
                            else if (GameSetting.isXiaRen)
                            {
                                GameManger.num_lifetime -= 3;
                            }
                            else
                            {
                                GameManger.num_lifetime -= 4 * GameSetting.jiaXueNum;
                            }
                        }
                        else
                        {
                            GameManger._instance.timeModeTimer -= 5;
                            GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "-5";
                            GameManger._instance.timeModeShiWu = true;
                            GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
                        }
                        StartCoroutine(PlayerAnimation(transform.gameObject, "playerbeaten", true));
                        StartCoroutine(PlayerAnimation(transform.gameObject, "playerbeaten", false));
                        isattack = false;
                    }
                    else
                    {
                        // The shield paid for the wrong press, so only the request is cleared.
                        isattack = false;
                    }

                }
                if (isjump && !isattack)
                {
                    PlayerJumpMusic();
                    // Jump is right when the front entry is tagged "kongdi" or on layer 8.
                    if (floorcreat.enmylist.Count > 0 && (floorcreat.enmylist[0].tag == "kongdi" || floorcreat.enmylist[0].layer == 8))
                    {
                        if (!isqiehuan && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
                        {
                            num_xuejiskill += 1;
                        }
                        PlayerMove();
                        // In the ChenNian fight a jump plays an attack pose instead.
                        if (!GameManger._instance.isChenNianBoss)
                        {
                            StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", true));
                            StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", false));
                        }
                        else
                        {
                            StartCoroutine(PlayerAnimation(transform.gameObject, "playerattack", true));
                        }
                        isjump = false;
                    }
                    else if (Player1Skill() == false)
                    {
                        miss.SetActive(true);
                        miss.GetComponent<Animator>().SetTrigger("shiwu");
                        mSetLianjinum(0);
                        if (!GameManger._instance.isTimeMode)
                        {
                            if (GameSetting.isJiaoCheng)
                            {
                                GameManger.num_lifetime -= 1;
                            }
                            else if (GameSetting.isXiaRen)
                            {
                                GameManger.num_lifetime -= 3;
                            }
                            else
                            {
                                GameManger.num_lifetime -= 4 * GameSetting.jiaXueNum;
                            }
                        }
                        else
                        {
                            GameManger._instance.timeModeTimer -= 5;
                            GameManger._instance.timeModeTimer_Ui.transform.GetChild(0).GetComponent<Text>().text = "-5";
                            GameManger._instance.timeModeShiWu = true;
                            GameManger._instance.timeModeTimer_Ui.GetComponent<Animator>().SetTrigger("isshiwu");
                        }
                        if (floorcreat.enmylist.Count > 0)
                        {
                            if (floorcreat.enmylist[0].tag == "enmy" && !GameManger._instance.isBossScence)
                            {
                                floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("attack");
                            }
                        }
                        StartCoroutine(PlayerAnimation(transform.gameObject, "playerbeaten", true));
                        StartCoroutine(PlayerAnimation(transform.gameObject, "playerbeaten", false));
                        isjump = false;
                    }
                    else
                    {
                        isjump = false;
                    }

                }
            }
        }
        else
        {
            if (isattack || isjump)//进入穿梭机模式时的攻击动作和时间调整
            {

                // While invincible either button advances without checking the front entry, so
                // cross and wudi runs cannot be failed by a wrong press.
                if (isattack && !isjump)
                {
                    if (!isqiehuan && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
                    {
                        num_xuejiskill += 1;
                    }
                    StartCoroutine(PlayerAnimation(transform.gameObject, "playerattack", true));
                    StartCoroutine(PlayerAnimation(transform.gameObject, "playerattack", false));
                    PlayerMove();
                }
                else if (isjump && !isattack)
                {
                    if (!isqiehuan && myplayer[2].activeSelf && !GameManger._instance.isTimeMode)
                    {
                        num_xuejiskill += 1;
                    }
                    PlayerMove();
                    PlayerJumpMusic();
                    StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", true));
                    StartCoroutine(PlayerAnimation(transform.gameObject, "playerjump", false));
                }
                isattack = false;
                isjump = false;
            }
        }
    }
    /// <summary>
    /// Call once the active character and skin are chosen: sets the gauges, then the trails and
    /// player_num.
    /// </summary>
    public void InitPlayer()
    {
        InitPlayerSkill();
        InitPlayerTuoWei();
    }
    /// <summary>
    /// Sets GameManger.player_num from the active character, then for the active skin loads a run
    /// of trail textures into currenttuowei and turns on that skin's trail object. For the older
    /// skins only indices above the character's range are turned off; skins 12 to 17 turn every
    /// trail object off first. If several skinRole objects are active, the last match wins.
    /// </summary>
    public void InitPlayerTuoWei()
    {
        if (this.myplayer[0].activeSelf)
        {
            GameManger.player_num = 0;
            if (GameManger._instance.skinRole[0].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    // Texture offsets per skin vary (0, 4, 8, 12, 16, 20 or 24), so tuoweis needs
                    // at least offset + currenttuowei.Length entries.
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 0)
                    {
                        this.tuoweisgb[0].SetActive(true);
                    }
                    else if (i > 3)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
                this.bairendun = this.bairenduns[0];
            }
            if (GameManger._instance.skinRole[1].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 12]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 1)
                    {
                        this.tuoweisgb[1].SetActive(true);
                    }
                    else if (i > 3)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
                this.bairendun = this.bairenduns[1];
            }
            if (GameManger._instance.skinRole[2].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 16]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 2)
                    {
                        this.tuoweisgb[2].SetActive(true);
                    }
                    else if (i > 3)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
                this.bairendun = this.bairenduns[2];
            }
            if (GameManger._instance.skinRole[3].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 16]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 3)
                    {
                        this.tuoweisgb[3].SetActive(true);
                    }
                    else if (i > 3)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
                this.bairendun = this.bairenduns[3];
            }
            if (GameManger._instance.skinRole[12].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 16]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    // Everything is turned off first, so tuoweisgb needs at least 18 entries to
                    // cover skins up to index 17.
                    tuoweisgb[i].SetActive(false);
                    if (i == 12)
                    {
                        this.tuoweisgb[12].SetActive(true);
                    }
                }
                // Skins 12 and 15 share bairenduns[4].
                this.bairendun = this.bairenduns[4];
            }
            if (GameManger._instance.skinRole[15].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 16]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 15)
                    {
                        this.tuoweisgb[15].SetActive(true);
                    }
                }
                this.bairendun = this.bairenduns[4];
            }
        }
        else if (this.myplayer[1].activeSelf)
        {
            // The second character's skins leave bairendun unchanged.
            GameManger.player_num = 1;
            if (GameManger._instance.skinRole[4].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 4]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 4)
                    {
                        this.tuoweisgb[4].SetActive(true);
                    }
                    else if (i > 7)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[5].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 20]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 5)
                    {
                        this.tuoweisgb[5].SetActive(true);
                    }
                    else if (i > 7)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[6].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 16]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 6)
                    {
                        this.tuoweisgb[6].SetActive(true);
                    }
                    else if (i > 7)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[7].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 24]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 7)
                    {
                        this.tuoweisgb[7].SetActive(true);
                    }
                    else if (i > 7)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[13].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 16]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 13)
                    {
                        this.tuoweisgb[13].SetActive(true);
                    }
                }
            }
            if (GameManger._instance.skinRole[16].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 16]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 16)
                    {
                        this.tuoweisgb[16].SetActive(true);
                    }
                }
            }
        }
        else if (this.myplayer[2].activeSelf)
        {
            GameManger.player_num = 2;
            if (GameManger._instance.skinRole[8].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 8]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 8)
                    {
                        this.tuoweisgb[8].SetActive(true);
                    }
                    else if (i > 11)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[9].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 8]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 9)
                    {
                        this.tuoweisgb[9].SetActive(true);
                    }
                    else if (i > 11)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[10].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 12]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 10)
                    {
                        this.tuoweisgb[10].SetActive(true);
                    }
                    else if (i > 11)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[11].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 0]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    if (i == 11)
                    {
                        this.tuoweisgb[11].SetActive(true);
                    }
                    else if (i > 11)
                    {
                        this.tuoweisgb[i].SetActive(false);
                    }
                }
            }
            if (GameManger._instance.skinRole[14].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 0]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 14)
                    {
                        this.tuoweisgb[14].SetActive(true);
                    }
                }
            }
            if (GameManger._instance.skinRole[17].activeSelf)
            {
                for (int i = 0; i < this.currenttuowei.Length; i++)
                {
                    this.currenttuowei[i].SetTexture("_MainTex", this.tuoweis[i + 0]);
                }
                for (int i = 0; i < this.tuoweisgb.Length; i++)
                {
                    tuoweisgb[i].SetActive(false);
                    if (i == 17)
                    {
                        this.tuoweisgb[17].SetActive(true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fills the active character's gauge to its GameSetting maximum, sets its color and icon, and
    /// plays its entrance sound.
    /// </summary>
    public void InitPlayerSkill()
    {
        if (this.myplayer[0].activeSelf)
        {
            slider_skilltime_left.maxValue = GameSetting.numPlayer1_bairenskill;
            slider_skilltime_right.maxValue = GameSetting.numPlayer1_bairenskill;
            slider_skilltime_left.value = GameSetting.numPlayer1_bairenskill;
            slider_skilltime_right.value = GameSetting.numPlayer1_bairenskill;
            this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[1];
            this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[1];
            this.playerskillimage.sprite = this.playerskillimages[0];
            GameManger._instance.au_playerchuchang[0].Play();
        }
        if (this.myplayer[1].activeSelf)
        {
            slider_skilltime_left.maxValue = GameSetting.numPlayer2_daokuangskill;
            slider_skilltime_right.maxValue = GameSetting.numPlayer2_daokuangskill;
            slider_skilltime_left.value = GameSetting.numPlayer2_daokuangskill;
            slider_skilltime_right.value = GameSetting.numPlayer2_daokuangskill;
            this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[2];
            this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[2];
            this.playerskillimage.sprite = this.playerskillimages[2];
            GameManger._instance.au_playerchuchang[1].Play();
        }
        if (this.myplayer[2].activeSelf)
        {
            slider_skilltime_left.maxValue = GameSetting.numPlayer3_xuejiskill;
            slider_skilltime_right.maxValue = GameSetting.numPlayer3_xuejiskill;
            slider_skilltime_left.value = GameSetting.numPlayer3_xuejiskill;
            slider_skilltime_right.value = GameSetting.numPlayer3_xuejiskill;
            this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[3];
            this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[3];
            this.playerskillimage.sprite = this.playerskillimages[4];
            GameManger._instance.au_playerchuchang[2].Play();
        }
    }
    /// <summary>
    /// Shield attempt for the first character: returns true and spends 100 gauge when at least 100
    /// is left, e.g. 250 becomes 150; a value between 0 and 100 returns false untouched, and zero
    /// or less is clamped to 0. It returns false for other characters and in time mode.
    /// </summary>
    public bool Player1Skill()
    {
        if (GameManger._instance.isTimeMode)
        {
            return false;
        }
        if (this.myplayer[0].activeSelf)
        {
            if (this.slider_skilltime_left.value <= 0)
            {
                this.slider_skilltime_left.value = 0;
                this.slider_skilltime_right.value = 0;
                lianjiUI.huibuhuiduan = true;
                return false;
            }
            else if (this.slider_skilltime_left.value - 100 >= 0)
            {
                this.slider_skilltime_left.value -= 100;
                this.slider_skilltime_right.value -= 100;
                f_bairenskill -= 100;
                lianjiUI.huibuhuiduan = false;
                GameSetting.currentBRskillnum += 1;
                GameManger._instance.au_bairenskill.Play();
                this.bairendun.Play();
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Per-frame drain of the second character's gauge by one unit per second while its effects
    /// show; at zero it switches to recharge with a maximum of num_skillrecover.
    /// </summary>
    public void Player2Skill()
    {
        if (this.myplayer[1].activeSelf)
        {
            this.daokuangskill_left.SetActive(true);
            this.daokuangskill_left2.SetActive(true);
            this.daokuangskill_left3.SetActive(true);
            this.daokuangskill_left4.SetActive(true);
            this.daokuangskill_right.SetActive(true);
            this.daokuangskill_right2.SetActive(true);
            this.daokuangskill_right3.SetActive(true);
            this.daokuangskill_right4.SetActive(true);
            this.slider_skilltime_left.value -= Time.deltaTime;
            this.slider_skilltime_right.value -= Time.deltaTime;
            if (this.slider_skilltime_left.value <= 0)
            {
                this.playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                this.playerskillimage.sprite = this.playerskillimages[3];
                this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[0];
                this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[0];
                this.daokuangskill_left.SetActive(false);
                this.daokuangskill_left2.SetActive(false);
                this.daokuangskill_left3.SetActive(false);
                this.daokuangskill_left4.SetActive(false);
                this.daokuangskill_right.SetActive(false);
                this.daokuangskill_right2.SetActive(false);
                this.daokuangskill_right3.SetActive(false);
                this.daokuangskill_right4.SetActive(false);
                this.isqiehuan = true;
                this.slider_skilltime_left.maxValue = num_skillrecover;
                this.slider_skilltime_right.maxValue = num_skillrecover;
            }
        }
    }
    /// <summary>
    /// Same drain for the third character without effect objects.
    /// </summary>
    public void Player3Skill()
    {
        if (this.myplayer[2].activeSelf)
        {
            this.slider_skilltime_left.value -= Time.deltaTime;
            this.slider_skilltime_right.value -= Time.deltaTime;
            if (this.slider_skilltime_left.value <= 0)
            {
                this.playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                this.playerskillimage.sprite = this.playerskillimages[5];
                this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[0];
                this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[0];
                this.isqiehuan = true;
                this.slider_skilltime_left.maxValue = num_skillrecover;
                this.slider_skilltime_right.maxValue = num_skillrecover;
            }
        }
    }
    /// <summary>
    /// Per-frame recovery. The first character refills continuously at 12 × its speed per second
    /// and turns usable at 100; the others only refill during recharge at 3 × speed until
    /// num_skillrecover, then jump back to a full gauge, e.g. speed 1 and a target of 13 take about
    /// 4.3 s.
    /// </summary>
    public void PlayerSkillRecover()
    {
        if (this.myplayer[0].activeSelf)
        {
            this.slider_skilltime_left.value += GameSetting.numPlayer1_skillRecoverSpeed * 12 * Time.deltaTime;
            this.slider_skilltime_right.value += GameSetting.numPlayer1_skillRecoverSpeed * 12 * Time.deltaTime;
            if (this.slider_skilltime_left.value >= GameSetting.numPlayer1_bairenskill)
            {
                this.slider_skilltime_left.value = GameSetting.numPlayer1_bairenskill;
            }
            // Below 100 a shield cannot be paid for, so the icon and color switch to the unusable
            // look.
            if (this.slider_skilltime_left.value < 100 && isqiehuan == false)
            {
                this.playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                this.playerskillimage.sprite = this.playerskillimages[1];
                this.isqiehuan = true;
                this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[0];
                this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[0];
            }
            // At 100 or more a shield can be paid for again, so the usable look returns.
            if (this.slider_skilltime_left.value >= 100 && isqiehuan == true)
            {
                this.playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                this.playerskillimage.sprite = this.playerskillimages[0];
                this.isqiehuan = false;
                this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[1];
                this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[1];
            }
        }
        if (this.myplayer[1].activeSelf)
        {
            if (this.isqiehuan)
            {
                this.slider_skilltime_left.value += GameSetting.numPlayer2_skillRecoverSpeed * 3 * Time.deltaTime;
                this.slider_skilltime_right.value += GameSetting.numPlayer2_skillRecoverSpeed * 3 * Time.deltaTime;
                // Reaching num_skillrecover ends the recharge: the skill use is counted and the
                // gauge refilled to its full maximum.
                if (this.slider_skilltime_left.value >= num_skillrecover)
                {
                    GameSetting.currentDKskillnum += 1;
                    GameManger._instance.au_daokuangskill.Play();
                    this.slider_skilltime_left.maxValue = GameSetting.numPlayer2_daokuangskill;
                    this.slider_skilltime_right.maxValue = GameSetting.numPlayer2_daokuangskill;
                    this.slider_skilltime_left.value = GameSetting.numPlayer2_daokuangskill;
                    this.slider_skilltime_right.value = GameSetting.numPlayer2_daokuangskill;
                    this.playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                    this.playerskillimage.sprite = this.playerskillimages[2];
                    this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[2];
                    this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[2];
                    this.isqiehuan = false;
                }

            }
        }
        if (this.myplayer[2].activeSelf)
        {
            if (this.isqiehuan)
            {
                this.slider_skilltime_left.value += GameSetting.numPlayer3_skillRecoverSpeed * 3 * Time.deltaTime;
                this.slider_skilltime_right.value += GameSetting.numPlayer3_skillRecoverSpeed * 3 * Time.deltaTime;
                if (this.slider_skilltime_left.value >= num_skillrecover)
                {
                    GameSetting.currentXJskillnum += 1;
                    GameManger._instance.au_xuejiskill.Play();
                    this.slider_skilltime_left.maxValue = GameSetting.numPlayer3_xuejiskill;
                    this.slider_skilltime_right.maxValue = GameSetting.numPlayer3_xuejiskill;
                    this.slider_skilltime_left.value = GameSetting.numPlayer3_xuejiskill;
                    this.slider_skilltime_right.value = GameSetting.numPlayer3_xuejiskill;
                    this.playerskillgb.GetComponent<Animator>().Play("playerskillanima", 0, 0);
                    this.playerskillimage.sprite = this.playerskillimages[4];
                    this.slider_skilltime_left.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[3];
                    this.slider_skilltime_right.transform.GetChild(0).GetComponent<Image>().color = this.slider_color[3];
                    this.isqiehuan = false;
                }

            }
        }
    }
    /// <summary>
    /// Refreshes score and combo text each frame and tracks the best combo.
    /// </summary>
    public void UpdateUI()
    {
        scoretext.text = "" + score;

        text_lianji.text = "" + num_lianji;
        if (num_lianji > num_maxlianji)
        {
            num_maxlianji = num_lianji;
        }
        if (num_lianji >= 1)
        {
            gb_lianji.SetActive(true);
        }
        else
        {
            gb_lianji.SetActive(false);
        }
    }
    /// <summary>
    /// Accumulates play time per character by whichever root is active; more than one active root
    /// counts for each.
    /// </summary>
    public void TatleTime()
    {
        if (myplayer[0].activeSelf)
        {
            GameSetting.currentBairenTime += Time.deltaTime;
        }
        if (myplayer[1].activeSelf)
        {
            GameSetting.currentDaokuangTime += Time.deltaTime;
        }
        if (myplayer[2].activeSelf)
        {
            GameSetting.currentXuejiTime += Time.deltaTime;
        }
    }
    /// <summary>
    /// One strike on a paused boss: damage popup, a random beaten trigger, a combo addition and
    /// healing as in PlayerMove, then damage through the three life bands; the neon filter toggles
    /// on each strike.
    /// </summary>
    public void OnBossButtonDown()
    {
        InstanceAtkUi(AtkValue());
        crosstweener.Kill();
        Time.timeScale = 1;
        if (!BossManager._instance.isWangNianBoss && !BossManager._instance.isHenNianBoss)
        {
            // The integer range 0 to 4 excludes 4, so each of the four beaten triggers is equally
            // likely.
            int num = Random.Range(0, 4);
            if (num == 0)
            {
                BossManager._instance.transform.GetComponent<Animator>().SetTrigger("beaten");
            }
            if (num == 1)
            {
                BossManager._instance.transform.GetComponent<Animator>().SetTrigger("beaten1");
            }
            if (num == 2)
            {
                BossManager._instance.transform.GetComponent<Animator>().SetTrigger("beaten2");
            }
            if (num == 3)
            {
                BossManager._instance.transform.GetComponent<Animator>().SetTrigger("beaten3");
            }
        }
        if (BossManager._instance.isWangNianBoss)
        {
            //王年二阶段boss技能被插入东西的时候的被爆打动作，随机1，2 12.    保证无缝隙播放动画。
            int num = Random.Range(0, 2);
            // Outside its skill the WangNian boss receives one trigger from each beaten pair;
            // during its skill only the beaten1 pair.
            if (!BossManager._instance.isBossWangNianSkill)
            {
                if (num == 0)
                {
                    BossManager._instance.transform.GetComponent<Animator>().SetTrigger("wangnian_beaten2");
                }
                else
                {
                    BossManager._instance.transform.GetComponent<Animator>().SetTrigger("wangnian_beaten22");
                }
                if (num == 0)
                {
                    BossManager._instance.transform.GetComponent<Animator>().SetTrigger("wangnian_beaten1");
                }
                else
                {
                    BossManager._instance.transform.GetComponent<Animator>().SetTrigger("wangnian_beaten12");
                }
            }
            else
            {
                if (num == 0)
                {
                    BossManager._instance.transform.GetComponent<Animator>().SetTrigger("wangnian_beaten1");
                }
                else
                {
                    BossManager._instance.transform.GetComponent<Animator>().SetTrigger("wangnian_beaten12");
                }
            }
        }

        if (myplayer[1].activeSelf && isqiehuan == false)
        {
            mSetLianjinum(2 * (int)GameSetting.scoreMultiple);
        }
        else
        {
            mSetLianjinum(1 * (int)GameSetting.scoreMultiple);
        }

        // Healing follows PlayerMove's rule without the time-mode check.
        if (GameManger.num_lifetime >= GameManger.num_blood)
        {
            GameManger.num_lifetime += kouxuetime - 0.5f;
        }
        else
        {
            if (myplayer[1].activeSelf && isqiehuan == false)
            {
                GameManger.num_lifetime += kouxuetime * 1.2f;
            }
            else
            {
                GameManger.num_lifetime += kouxuetime;
            }
        }
        StartCoroutine(PlayerAnimation(transform.gameObject, "playerattack", true));
        StartCoroutine(PlayerAnimation(transform.gameObject, "playerattack", false));
        BossManager._instance.bossLifeValue -= playerDamage;
        if (BossManager._instance.bossLifeValue >= BossManager._instance.lastBossLifeValue * 2 / 3)
        {
            BossManager._instance.bossLifeSliderYellow.value -= playerDamage;
        }
        if ((BossManager._instance.bossLifeValue < BossManager._instance.lastBossLifeValue * 2 / 3) && BossManager._instance.bossLifeValue >= BossManager._instance.lastBossLifeValue / 3)
        {
            BossManager._instance.bossLifeSliderYellow.value = 0;
            BossManager._instance.bossLifeSliderViolet.value -= playerDamage;
        }
        if (BossManager._instance.bossLifeValue < BossManager._instance.lastBossLifeValue / 3)
        {
            BossManager._instance.bossLifeSliderViolet.value = 0;
            BossManager._instance.bossLifeSliderRed.value -= playerDamage;
        }
        // Death handling depends on the boss type: ZhiNian also widens the view to 110 over 1.5 s;
        // WangNian uses its own die bool; HenNian disables camera control and uses a trigger.
        if (BossManager._instance.bossLifeValue <= 0)
        {
            GameManger._instance.gamememu.SetActive(false);
            GameManger.num_lifetime = 100;
            if (BossManager._instance.isZhiNianBoss)
            {
                CamFollow._instance.GetComponent<Camera>().DOFieldOfView(110f, 1.5f);
            }
            if (BossManager._instance.isWangNianBoss)
            {

                BossManager._instance.transform.GetComponent<Animator>().SetBool("wangnian_die", true);
            }
            else if (!BossManager._instance.isHenNianBoss)//饿红年不能执行此代码。
            {
                BossManager._instance.transform.GetComponent<Animator>().SetBool("die", true);
            }
            else//过老森林boss的行为方式不大一样，需要进行关闭摄像机的移动防止走着走着摄像机位移到奇怪的位置。
            {
                cameracontrol._instance.enabled = false;
                BossManager._instance.transform.GetComponent<Animator>().SetTrigger("die");
            }
        }
        // Toggling on each strike makes the neon filter flash on and off with rapid presses.
        if (cameracontrol._instance.GetComponent<CameraFilterPack_Edge_Neon>().enabled == false)
        {
            cameracontrol._instance.GetComponent<CameraFilterPack_Edge_Neon>().enabled = true;
        }
        else
        {
            cameracontrol._instance.GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
        }
    }
    /// <summary>
    /// Each frame in a boss scene: within √60 ≈ 7.75 units and a height gap under 6 the player
    /// engages the boss once, pausing it and starting the countdown bar, and when bossTime runs out
    /// the boss resumes in a way specific to its type.
    /// </summary>
    public void CheakBoss()
    {
        if (GameManger._instance.isBossScence)
        {
            if ((BossManager._instance.targetPos.transform.position - this.transform.position).sqrMagnitude < 60)
            {
                if (Mathf.Abs(BossManager._instance.targetPos.transform.position.y - this.transform.position.y) < 6)
                {
                    if (!isboss)
                    {
                        // First contact only: pause the boss, pull the camera out to 40 over 2 s,
                        // and make the player invincible so no timeout or miss applies.
                        BossManager._instance.BossMovePause();
                        DOTween.To(() => CamFollow._instance.distance, x => CamFollow._instance.distance = x, 40, 2);
                        isinvincible = true;
                        Debug.LogError("发生了碰撞");
                        Debug.LogError("距离是：" + (BossManager._instance.targetPos.transform.position - this.transform.position).sqrMagnitude);
                        Debug.LogError("被碰撞的物体是：" );
                        Debug.Log("nikan");
                        isboss = true;
                        BossManager._instance.bossTimeSliderTu.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        BossManager._instance.bossTimeSlider.transform.DOScaleY(2, 0.01f);
                        BossManager._instance.bossTimeSlider.SetActive(true);
                        BossManager._instance.bossTimeSliderTu.SetActive(true);
                    }
                    // With under half a second left the bar is reset to scale 1 and hidden.
                    if (BossManager._instance.bossTime < 0.5f)
                    {

                        BossManager._instance.bossTimeSlider.transform.localScale = new Vector3(1, 1, 1);
                        BossManager._instance.bossTimeSlider.SetActive(false);
                        BossManager._instance.bossTimeSliderTu.SetActive(false);
                    }
                    // ZhiNian resumes at speed 200 with the camera back at 17 and 1 s of
                    // invincibility.
                    if (BossManager._instance.isZhiNianBoss && BossManager._instance.bossTime < 0)
                    {
                        BossManager._instance.BossMovePlay();
                        isboss = false;
                        isinvincible = false;
                        BossManager._instance.speed = 200f;
                        DOTween.To(() => CamFollow._instance.distance, x => CamFollow._instance.distance = x, 17f, 2f);
                        BossManager._instance.transform.GetComponent<Animator>().SetTrigger("idle");
                        isinvincible = true;
                        StartCoroutine(setwuditime(1f));
                    }
                    // WangNian resumes at speed 80 and starts its skill, with 1 s of
                    // invincibility.
                    if (BossManager._instance.isWangNianBoss && BossManager._instance.bossTime < 0)
                    {
                        BossManager._instance.BossMovePlay(); isboss = false;
                        isinvincible = false;
                        BossManager._instance.speed = 80f;
                        BossManager._instance.BossWangNianSkill();
                        isinvincible = true;
                        StartCoroutine(setwuditime(1f));
                    }
                    // TanNian resumes at speed 80 with 1 s of invincibility.
                    if (BossManager._instance.isTanNianBoss && BossManager._instance.bossTime < 0)
                    {
                        BossManager._instance.BossMovePlay();
                        isinvincible = false;
                        BossManager._instance.speed = 80f;
                        isinvincible = true;
                        StartCoroutine(setwuditime(1f));

                    }
                    // HenNian: the player is parented to the start point, camera control and the
                    // life drain are turned off, floors are created and the overlay blocks the
                    // keys.
                    if (BossManager._instance.isHenNianBoss && BossManager._instance.bossTime < 0)
                    {

                        isboss = false;
                        BossManager._instance.BossMovePlay();
                        isinvincible = false;
                        transform.SetParent(BossManager._instance.HenNianStartPos.transform);
                        transform.localPosition = Vector3.zero;
                        cameracontrol._instance.enabled = false;
                        BossManager._instance.GetComponent<Animator>().SetTrigger("isStart");
                        BossManager._instance.HenNianFloorCreat.BossModecreatfloor();
                        GameManger._instance.lifetime = false;
                        BossManager._instance.HenNianBossStartBool = true;
                        isinvincible = true;
                        fangchuban.SetActive(true);
                        StartCoroutine(setwuditime(1f));
                        cameracontrol._instance.GetComponent<CameraFilterPack_Edge_Neon>().enabled = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Held UI steering during flight: 10 units per second each way, clamped to ±3 on x.
    /// </summary>
    public void MobileFly()
    {
        if (this.isfly)
        {

            if (this.right)
            {
                transform.Translate(new Vector3(5f * 2, 0, 0) * Time.deltaTime);//手机加速度
            }
            if (this.left)
            {
                transform.Translate(new Vector3(-5f * 2, 0, 0) * Time.deltaTime);//手机加速度
            }
            if (transform.position.x > 3)
            {
                transform.position = new Vector3(3, transform.position.y, transform.position.z);
            }
            else if (transform.position.x < -3)
            {
                transform.position = new Vector3(-3, transform.position.y, transform.position.z);
            }
        }
    }
    public void SetLeft(bool mybool)
    {
        this.left = mybool;
    }
    public void SetRight(bool mybool)
    {
        this.right = mybool;
    }
    public void SetLeftAndRight()
    {
        this.left = false;
        this.right = false;
    }
    /// <summary>
    /// Shows a damage number above 0 in the next pool, alternating sides. The chosen popup gets the
    /// text, color and 50-point font, then any special-hit flag set by AtkValue enlarges it to 62
    /// points, swaps the sprite and is cleared.
    /// </summary>
    public void InstanceAtkUi(int atk)
    {
        if(atk > 0)
        {
            int atkSelector = Random.Range(0, 3);
            if (currentAtkui)
            {
                // Every popup in the pool is hidden first so only the new one shows.
                for (int i = 0; i < ATKUIRight.Length; i++)
                {
                    ATKUIRight[i].SetActive(false);
                }
                ATKUIRight[atkSelector].SetActive(true);
                ATKUIRight[atkSelector].transform.GetChild(1).GetComponent<Text>().text = atk + "";
                ATKUIRight[atkSelector].GetComponent<Animator>().SetTrigger("atk");
                ATKUIRight[atkSelector].transform.GetChild(1).GetComponent<Text>().color = AtkUiColor;

                currentAtkui = false;
                ATKUIRight[atkSelector].transform.GetChild(1).GetComponent<Text>().fontSize = 50;
                ATKUIRight[atkSelector].transform.GetChild(0).GetComponent<Image>().sprite = image_normalatk;
                if (isbaoji)
                {
                    isbaoji = false;
                    ATKUIRight[atkSelector].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUIRight[atkSelector].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                }
                if (isbaiji)
                {
                    ATKUIRight[atkSelector].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUIRight[atkSelector].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                    isbaiji = false;
                    GameManger._instance.au_baiji.Play();
                }
                if (isqianji)
                {
                    ATKUIRight[atkSelector].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUIRight[atkSelector].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                    isqianji = false;
                    GameManger._instance.au_qianji.Play();
                }
            }
            else
            {
                for (int i = 0; i < ATKUILeft.Length; i++)
                {
                    ATKUILeft[i].SetActive(false);
                }
                ATKUILeft[atkSelector].SetActive(true);
                ATKUILeft[atkSelector].transform.GetChild(1).GetComponent<Text>().text = atk + "";
                ATKUILeft[atkSelector].GetComponent<Animator>().SetTrigger("atk1");
                ATKUILeft[atkSelector].transform.GetChild(1).GetComponent<Text>().color = AtkUiColor;

                currentAtkui = true;
                ATKUILeft[atkSelector].transform.GetChild(0).GetComponent<Image>().sprite = image_normalatk;
                ATKUILeft[atkSelector].transform.GetChild(1).GetComponent<Text>().fontSize = 50;
                if (isbaoji)
                {
                    isbaoji = false;
                    ATKUILeft[atkSelector].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUILeft[atkSelector].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                }
                if (isbaiji)
                {
                    ATKUILeft[atkSelector].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUILeft[atkSelector].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                    isbaiji = false;
                    GameManger._instance.au_baiji.Play();
                }
                if (isqianji)
                {
                    ATKUILeft[atkSelector].transform.GetChild(1).GetComponent<Text>().fontSize = 62;
                    ATKUILeft[atkSelector].transform.GetChild(0).GetComponent<Image>().sprite = image_baiji;
                    isqianji = false;
                    GameManger._instance.au_qianji.Play();
                }
            }
        }
    }
    /// <summary>
    /// Computes damage only for an attack press, a cross step or a boss strike, otherwise returns
    /// 0. Base is weaponAtk, times weaponComboAtk when non-zero, times weaponCritAtk on a crit;
    /// every 100th counted hit adds weapon100Atk to the multiplier and every 1000th also
    /// weapon1000Atk; then 0 to 19 is added.
    /// </summary>
    public int AtkValue()
    {
        if(isboss || isattack || iscrossatk)
        {
            attackNum++;
            float critValue = 1;
            int atk = 0;
            SetAtkUiColor(Color.white);
            // The float Random.Range includes both ends, so a weaponCrit of 1 always crits and 0
            // crits only on an exact 0.
            float randomValue = Random.Range(0f, 1f);
            if (randomValue <= GameSetting.weaponCrit)//暴击
            {
                critValue = GameSetting.weaponCritAtk;
                SetAtkUiColor(baojiColor);
                isbaoji = true;
            }
            else
            {
                critValue = 1;
                SetAtkUiColor(Color.white);
            }
            if (GameSetting.weaponComboAtk == 0)
            {
                atk = (int)(GameSetting.weaponAtk * critValue);
            }
            else
            {
                // E.g. weaponAtk 100 and weaponComboAtk 1.5 give 150, or 300 with a crit
                // multiplier of 2, before the random bonus.
                atk = (int)(GameSetting.weaponAtk * GameSetting.weaponComboAtk * critValue);
            }
            // Hit 100 with weaponComboAtk 1.5 and weapon100Atk 0.5 uses 100 × 2 = 200; when
            // weapon100Atk is 0 the value is recomputed as in the ordinary case.
            if (attackNum % 100 == 0)//连击
            {
                if (GameSetting.weapon100Atk == 0)
                {
                    atk = (int)(GameSetting.weaponAtk * (GameSetting.weaponComboAtk == 0 ? 1 : GameSetting.weaponComboAtk) * critValue);
                }
                else
                {
                    atk = (int)(GameSetting.weaponAtk * (GameSetting.weaponComboAtk + GameSetting.weapon100Atk) * critValue);
                    SetAtkUiColor(baijiColor);
                    isbaiji = true;
                    Debug.Log("百击！！！");
                }
            }
            // Every 1000th hit is also a 100th, so this block runs after and replaces that result;
            // it needs both bonus values non-zero.
            if (attackNum % 1000 == 0)//千击
            {
                if (GameSetting.weapon1000Atk == 0 || GameSetting.weapon100Atk == 0)
                {
                    atk = (int)(GameSetting.weaponAtk * (GameSetting.weaponComboAtk == 0 ? 1 : GameSetting.weaponComboAtk) * critValue);
                }
                else
                {
                    atk = (int)(GameSetting.weaponAtk  * (GameSetting.weaponComboAtk + GameSetting.weapon100Atk + GameSetting.weapon1000Atk) * critValue);
                    SetAtkUiColor(Color.yellow);
                    isqianji = true;
                    Debug.Log("千击！！！");
                }
            }
            // The integer Random.Range excludes 20, so the bonus is 0 to 19.
            atk = atk + Random.Range(0, 20);
            playerDamage = atk;
            totalAtkNum += atk;
            // Cross damage is one-shot: each cross step sets iscrossatk again.
            iscrossatk = false;
            return atk;
        }
        return 0;
    }
    public void SetAtkUiColor(Color mColor)
    {
        this.AtkUiColor = mColor;
    }
    public int GetTotalAtk()
    {
        return totalAtkNum;
    }

    /// <summary>
    /// Equips myWeapon on the current skin: instantiates the group's prefab (two for the two-handed
    /// groups), parents it to roleNum's attachment point, configures its model, tints the shared
    /// trail and moves the group's effect objects onto it. Each call creates new copies.
    /// </summary>
    public void OnClickEquipWeapon(MyWeapon myWeapon)
    {
        Debug.Log("MyWeapon= " + myWeapon.WeaponAtk);
        if (roleNum >= 0 && roleNum <= 3 || roleNum == 12 || roleNum == 15)
        {
            GameObject weapon = Instantiate(bairenWeaponPos.bairenWeapon);
            if (roleNum == 0)
            {
                weapon.transform.SetParent(bairenWeaponPos.bairen_bairenSkin.transform);
            }
            else if (roleNum == 1)
            {
                weapon.transform.SetParent(bairenWeaponPos.bairen_wumianSkin.transform);
            }
            else if (roleNum == 2)
            {
                weapon.transform.SetParent(bairenWeaponPos.bairen_baijiSkin.transform);
            }
            else if (roleNum == 3)
            {
                weapon.transform.SetParent(bairenWeaponPos.bairen_zilongSkin.transform);
            }
            else if (roleNum == 12)
            {
                weapon.transform.SetParent(bairenWeaponPos.bairen_guirenSkin.transform);
            }
            else if (roleNum == 15)
            {
                weapon.transform.SetParent(bairenWeaponPos.bairen_shenChaSkin.transform);
            }
            InitWeaponMode(weapon, myWeapon);
            weaponTrailMaterial.SetColor("_TintColor", SetImageColor(myWeapon.WeaponScore));
            // The effect object is re-parented to the new weapon's child 0 and its local transform
            // reset so it sits at the weapon's origin.
            weaponEffects[0].transform.SetParent(weapon.transform.GetChild(0));
            weaponEffects[0].transform.localPosition = Vector3.zero;
            weaponEffects[0].transform.localEulerAngles = Vector3.zero;
            weaponEffects[0].transform.localScale = Vector3.one;
            weaponEffects[0].SetActive(true);
        }
        if (roleNum >= 4 && roleNum <= 7 || roleNum == 13 || roleNum == 16)
        {
            GameObject weaponLeft = Instantiate(daokuangWeaponPos.daokuangWeaponLeft);
            GameObject weaponRight = Instantiate(daokuangWeaponPos.daokuangWeaponRight);
            if (roleNum == 4)
            {
                weaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_daokuangSkin_Left.transform);
                weaponRight.transform.SetParent(daokuangWeaponPos.daokuang_daokuangSkin_Right.transform);
            }
            else if (roleNum == 5)
            {
                weaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_tufuSkin_Left.transform);
                weaponRight.transform.SetParent(daokuangWeaponPos.daokuang_tufuSkin_Right.transform);
            }
            else if (roleNum == 6)
            {
                weaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_sishengSkin_Left.transform);
                weaponRight.transform.SetParent(daokuangWeaponPos.daokuang_sishengSkin_Right.transform);
            }
            else if (roleNum == 7)
            {
                weaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_xuzhuSkin_Left.transform);
                weaponRight.transform.SetParent(daokuangWeaponPos.daokuang_xuzhuSkin_Right.transform);
            }
            else if (roleNum == 13)
            {
                weaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_guiwuSkin_Left.transform);
                weaponRight.transform.SetParent(daokuangWeaponPos.daokuang_guiwuSkin_Right.transform);
            }
            else if (roleNum == 16)
            {
                weaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_yuleiSkin_Left.transform);
                weaponRight.transform.SetParent(daokuangWeaponPos.daokuang_yuleiSkin_Right.transform);
            }
            InitWeaponMode(weaponLeft, myWeapon);
            InitWeaponMode(weaponRight, myWeapon);
            weaponEffects[1].transform.SetParent(weaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(weaponRight.transform.GetChild(0));
            weaponTrailMaterial.SetColor("_TintColor", SetImageColor(myWeapon.WeaponScore));
            weaponEffects[1].transform.localPosition = Vector3.zero;
            weaponEffects[2].transform.localPosition = Vector3.zero;
            weaponEffects[1].transform.localEulerAngles = Vector3.zero;
            weaponEffects[1].transform.localScale = Vector3.one;
            weaponEffects[2].transform.localEulerAngles = Vector3.zero;
            weaponEffects[2].transform.localScale = Vector3.one;
            weaponEffects[1].SetActive(true);
            weaponEffects[2].SetActive(true);
        }
        if (roleNum >= 8 && roleNum <= 11 || roleNum == 14 || roleNum == 17)
        {
            GameObject weaponLeft = Instantiate(xuejiWeaponPos.xuejiWeaponLeft);
            GameObject weaponRight = Instantiate(xuejiWeaponPos.xuejiWeaponRight);
            if (roleNum == 8)
            {
                weaponLeft.transform.SetParent(xuejiWeaponPos.xueji_xuejiSkin_Left.transform);
                weaponRight.transform.SetParent(xuejiWeaponPos.xueji_xuejiSkin_Right.transform);
            }
            else if (roleNum == 9)
            {
                weaponLeft.transform.SetParent(xuejiWeaponPos.xueji_bailinSkin_Left.transform);
                weaponRight.transform.SetParent(xuejiWeaponPos.xueji_bailinSkin_Right.transform);
            }
            else if (roleNum == 10)
            {
                weaponLeft.transform.SetParent(xuejiWeaponPos.xueji_heiguafuSkin_Left.transform);
                weaponRight.transform.SetParent(xuejiWeaponPos.xueji_heiguafuSkin_Right.transform);
            }
            else if (roleNum == 11)
            {
                weaponLeft.transform.SetParent(xuejiWeaponPos.xueji_sunshangxiangSkin_Left.transform);
                weaponRight.transform.SetParent(xuejiWeaponPos.xueji_sunshangxiangSkin_Right.transform);
            }
            else if (roleNum == 14)
            {
                weaponLeft.transform.SetParent(xuejiWeaponPos.xueji_guijiSkin_Left.transform);
                weaponRight.transform.SetParent(xuejiWeaponPos.xueji_guijiSkin_Right.transform);
            }
            else if(roleNum == 17)
            {
                weaponLeft.transform.SetParent(xuejiWeaponPos.xueji_chuxiSkin_Left.transform);
                weaponRight.transform.SetParent(xuejiWeaponPos.xueji_chuxiSkin_Right.transform);
            }
            InitWeaponMode(weaponLeft, myWeapon);
            InitWeaponMode(weaponRight, myWeapon);
            weaponEffects[3].transform.SetParent(weaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(weaponRight.transform.GetChild(0));
            weaponTrailMaterial.SetColor("_TintColor", SetImageColor(myWeapon.WeaponScore));
            weaponEffects[3].transform.localPosition = Vector3.zero;
            weaponEffects[4].transform.localPosition = Vector3.zero;
            weaponEffects[3].transform.localEulerAngles = Vector3.zero;
            weaponEffects[3].transform.localScale = Vector3.one;
            weaponEffects[4].transform.localEulerAngles = Vector3.zero;
            weaponEffects[4].transform.localScale = Vector3.one;
            weaponEffects[3].SetActive(true);
            weaponEffects[4].SetActive(true);
        }
    }
    /// <summary>
    /// Resets the weapon's local transform under its new parent, then inside child 0 enables only
    /// the group for the icon's type and within it only child weaponShowType. Icons 1, 3 and 6 give
    /// type 0, icons 0, 4 and 7 type 1, icons 2, 5 and 8 type 2, and any other icon stays at 0;
    /// e.g. icon 4 with weaponShowType 2 shows group 1, child 2.
    /// </summary>
    public void InitWeaponMode(GameObject weapon, MyWeapon myWeapon)
    {
        weapon.transform.localPosition = new Vector3(0f, 0f, 0f);
        weapon.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        weapon.transform.localScale = new Vector3(1f, 1f, 1f);
        weapon.SetActive(true);
        int weaponType = 0;
        if (myWeapon.icon == 1 || myWeapon.icon == 3 || myWeapon.icon == 6)
        {
            weaponType = 0;
        }
        if (myWeapon.icon == 0 || myWeapon.icon == 4 || myWeapon.icon == 7)
        {
            weaponType = 1;
        }
        if (myWeapon.icon == 2 || myWeapon.icon == 5 || myWeapon.icon == 8)
        {
            weaponType = 2;
        }
        for (int i = 0; i < weapon.transform.GetChild(0).childCount; i++)
        {
            if (i == weaponType)
            {
                weapon.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                for (int j = 0; j < weapon.transform.GetChild(0).GetChild(i).childCount; j++)
                {
                    weapon.transform.GetChild(0).GetChild(i).GetChild(j).gameObject.SetActive(false);
                }
                weapon.transform.GetChild(0).GetChild(i).GetChild(myWeapon.weaponShowType).gameObject.SetActive(true);
            }
            else
            {
                weapon.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Maps a weapon score to a tier color: 1–30 green, 31–60 blue, 61–80 magenta, 81–95 yellow,
    /// 96–100 red; anything else, including 0 or above 100, falls back to green.
    /// </summary>
    public static Color SetImageColor(int score)
    {
        if (score >= 1 && score <= 30)
        {
            return Color.green;
        }
        else if (score >= 31 && score <= 60)
        {
            return Color.blue;
        }
        else if (score >= 61 && score <= 80)
        {
            return Color.magenta;
        }
        else if (score >= 81 && score <= 95)
        {
            return Color.yellow;
        }
        else if (score >= 96 && score <= 100)
        {
            return Color.red;
        }
        return Color.green;
    }
    public int GetmAtNum()
    {
        return this.mAtNum;
    }
    public int GetmJuNum()
    {
        return this.mJuNum;
    }
}
