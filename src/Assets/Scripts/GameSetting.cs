/*
 * Holds the game's shared state in static fields and runs the role and skin selection screen. A
 * persistent instance loads saved progress from PlayerPrefs and ObscuredPrefs in Awake and Start,
 * counts play seconds with a one-second timer, and uploads that count when the app goes to the
 * background. GameSettingAwake and GameSettingStart repeat that loading for callers that have no
 * instance. The role buttons rebind the skin arrows; the arrows step through RoleDict lists, drive
 * Uimanager widgets and write CurrentSkin, while unlocking spends shards and writes jiesuoSkin.
 * Skin stats come from four "label x value" strings per skin: SkinEffect resets each role from the
 * init_ snapshot taken by StartPlayerValue and then applies the selected skin's multipliers, so
 * StartPlayerValue must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using UnityEngine.Networking;
using LitJson;
using UnityEngine.SocialPlatforms;
using DG.Tweening;
using System;
using UnityEngine.Purchasing;
using DG;
using ArabicSupport;

public class GameSetting : MonoBehaviour
{

    public static int mTouTiaoProb = 50;
    public static int mYomobProb = 50;
    public static int newYearDay;//新年日期
    public static float LianjiScoreM;
    public static int mAtkEnemyNum;
    public static bool isInitRoles;
    public static float lianjiS;
    public static int fuhuo_num;
    public static int onceGameTime;
    public static int height;
    public static int width;
    /// <summary>
    /// Last weapon passed to SetWeapon; the weapon stat fields below hold capped copies of its
    /// values, not live references.
    /// </summary>
    public static MyWeapon currentWeapon;
    public static List<MyWeapon> weapon;
    public static bool isNewYear = false;//是否为新年福字模式
    public static bool isLiPing=false;//是否是礼品卡
    public static int isCrack=0;//当前是否被破解
    public static ObscuredFloat kouXueNum = 3;//扣血
    public static ObscuredInt scoreMultiple = 1;//分数倍数（连击大于来50 变3倍）
    public static ObscuredFloat jiaXueNum = 1;//加血
    /// <summary>
    /// Per-skin stat strings, four slots each in "label x value" form. Slots 0 and 1 are rolled by
    /// skinHuanHuaJudge and may be null; slots 2 and 3 hold fixed main attributes set by
    /// LoadHuanHuaValue or InitHuaHuaZhuShuXIng. SetSkinValue reads all four slots,
    /// skinHuanHuaQieHuan displays them, and SaveHuanHuaValue stores each array as JSON under a key
    /// equal to its field name.
    /// </summary>
    public static string[] list_baiRen_WuMian1 = new string[4];
    public static string[] list_baiRen_BaiQi2 = new string[4];
    public static string[] list_baiRen_ZiLong = new string[4];
    public static string[] list_baiRen_GuiRen = new string[4];
    public static string[] list_baiRen_ShenCha = new string[4];
    public static string[] list_daoKuang_TuFu1 = new string[4];
    public static string[] list_daoKuang_SiShen2 = new string[4];
    public static string[] list_daoKuang_XuChu = new string[4];
    public static string[] list_daoKuang_GuiWu = new string[4];
    public static string[] list_daoKuang_YuLei = new string[4];
    public static string[] list_xueJi_BaiLing1 = new string[4];
    public static string[] list_xueJi_HeiGuaFu2 = new string[4];
    public static string[] list_xueJi_WeiZhi = new string[4];
    public static string[] list_xueji_GuiJi = new string[4];
    public static string[] list_xueji_ChuXi = new string[4];
    public static bool IsHaveUsed = false;
    public static List<string> dingdan = new List<string>();//存储购买
    //武器属性
    public static int weaponAtk = 50;
    /// <summary>
    /// These are defaults that apply only until SetWeapon overwrites them. SetWeapon caps attack at
    /// 300, crit at 0.3, crit damage at 2, combo at 1.5, weapon100Atk at 20 and weapon1000Atk at
    /// 200.
    /// </summary>
    public static float weaponCrit = 0.2f;
    public static float weaponCritAtk = 1.5f;
    public static float weaponComboAtk = 1.2f;
    public static float weapon100Atk = 5f;
    public static float weapon1000Atk = 50f;
    //读档属性
    //这里三个是最大生命值 生命回复速度 穿梭数量 无敌时间 幻魂技能
    public static float numPlayer1_MaxlifeValue = 20;
    /// <summary>
    /// These are the live per-role stats. InitPlyaerValue overwrites them from the init_ copies,
    /// SetSkinValue multiplies them and SetWeaponValue adds to them, so these initial values only
    /// last until the first reset.
    /// </summary>
    public static float numPlayer1_lifeRecoverSpeed = 1.5f;
    public static float numPlayer1_crossnumber = 10;
    public static float numPlayer1_wuditime = 4;
    public static float numPlayer1_bairenskill = 200;
    public static float numPlayer1_skillRecoverSpeed = .5f;
    //这里三个是最大生命值 生命回复速度 穿梭数量 无敌时间
    public static float numPlayer2_MaxlifeValue = 20;
    public static float numPlayer2_lifeRecoverSpeed = 1.5f;
    public static float numPlayer2_crossnumber = 10;
    public static float numPlayer2_wuditime = 4;
    public static float numPlayer2_daokuangskill = 10;
    public static float numPlayer2_skillRecoverSpeed = .5f;
    //这里三个是最大生命值 生命回复速度 穿梭数量 无敌时间
    public static float numPlayer3_MaxlifeValue = 20;
    public static float numPlayer3_lifeRecoverSpeed = 1.5f;
    public static float numPlayer3_crossnumber = 10;
    public static float numPlayer3_wuditime = 4;
    public static float numPlayer3_xuejiskill = 15;
    public static float numPlayer3_skillRecoverSpeed = .5f;

    /// <summary>
    /// Snapshot of the myfuwen stats taken by StartPlayerValue. InitPlyaerValue copies it back into
    /// the live fields before each skin recalculation, which keeps multipliers from stacking. Until
    /// StartPlayerValue runs, every snapshot field is 0, and a reset at that point would zero the
    /// live stats.
    /// </summary>
    public static float init_numPlayer1_MaxlifeValue;
    public static float init_numPlayer1_lifeRecoverSpeed;
    public static float init_numPlayer1_crossnumber;
    public static float init_numPlayer1_wuditime;
    public static float init_numPlayer1_bairenskill;
    public static float init_numPlayer1_skillRecoverSpeed;
    public static float init_numPlayer2_MaxlifeValue;
    public static float init_numPlayer2_lifeRecoverSpeed;
    public static float init_numPlayer2_crossnumber;
    public static float init_numPlayer2_wuditime;
    public static float init_numPlayer2_daokuangskill;
    public static float init_numPlayer2_skillRecoverSpeed;
    public static float init_numPlayer3_MaxlifeValue;
    public static float init_numPlayer3_lifeRecoverSpeed;
    public static float init_numPlayer3_crossnumber;
    public static float init_numPlayer3_wuditime;
    public static float init_numPlayer3_xuejiskill;
    public static float init_numPlayer3_skillRecoverSpeed;

    /// <summary>
    /// The numbering matches the roleIndex and player arguments used below: 0 selects the bairen
    /// lists and numPlayer1 stats, 1 selects daokuang and numPlayer2, and 2 selects xueji and
    /// numPlayer3.
    /// </summary>
    public enum Role
    {
        bairen=0,
        daokuang=1,
        xueji=2
    }

    /// <summary>
    /// Indices into CurrentSkin, jiesuoSkin, MyWeaponGM.roleWeapon and the per-skin Uimanager
    /// arrays (skinRole, avatarRole, playerSkinTitle). Skins 0, 4 and 8 are the three defaults
    /// unlocked on a fresh save. Skins 12 to 17 start locked when a shorter saved array is widened.
    /// InitRoles adds 15, 16 and 17 to the role lists, and newYearText is shown for them.
    /// </summary>
    public enum RoleSkin
    {
        baiRen_Normal0 = 0,
        baiRen_WuMian1 = 1,
        baiRen_BaiQi2 = 2,
        baiRen_ZiLong = 3,
        baiRen_GuiRen = 12,
        baiRen_ShenCha = 15,

        daoKuang_Normal0 = 4,
        daoKuang_TuFu1 = 5,
        daoKuang_SiShen2 = 6,
        daokuang_XuChu = 7,
        daokuang_GuiWu = 13,
        daokuang_YuLei=16,

        xueJi_Noraml0 = 8,
        xueJi_BaiLing1 = 9,
        xueJi_HeiGuaFu2 = 10,
        xueji_WeiZhi = 11,
        xueji_GuiJi = 14,
        xueji_ChuXi =17,
    }
    /// <summary>
    /// Obscured values convert implicitly to and from plain numbers, so the assignments from
    /// PlayerPrefs and the subtraction in OnUpgradeSkinButtonDown work as with a plain int.
    /// </summary>
    public static ObscuredInt hunhuonum = 0;//当前魂魄收集数量
    /// <summary>
    /// Shard balance spent by OnUpgradeSkinButtonDown. SaveSuiPianNum stores it with plain
    /// PlayerPrefs under "suipiannum", so it must be read and written through that key only.
    /// </summary>
    public static ObscuredInt suiPianNum = 0;//碎片数量
    /// <summary>
    /// FixedUpdate copies curentgametime into gametime each physics step, and GetGameTime formats
    /// the result.
    /// </summary>
    public static float gametime = 0;//当前时间（用于计算时间获取魂魄）
    public static float curentgametime = 0;//当前跑动的时长
    /// <summary>
    /// Reset to 0 each time OnApplicationPause reports a resume, and sent by UpUserTime when the
    /// app is paused.
    /// </summary>
    public static float netGameTime = 0;//一局游戏玩的时长
    public static float maxscore = 0;//最大分数
    /// <summary>
    /// Start reads these records through ObscuredPrefs, so whatever writes them must also use
    /// ObscuredPrefs with the same keys.
    /// </summary>
    public static ObscuredInt timeModMaxScore = 0;//限时模式分数
    public static ObscuredInt xueLianBaiRenScore = 0;     //50s血恋模式
    public static ObscuredInt xueLianDaoKuangScore =0;   
    public static ObscuredInt xueLianXueJiScore =0;     
    public static ObscuredInt xueLianWuMianScore = 0;     //无面
    public static ObscuredInt xueLianBaiQiScore = 0;      //白起
    public static ObscuredInt xueLianTuFuScore = 0;       //屠夫
    public static ObscuredInt xueLianSiShenScore = 0;     //司神 
    public static ObscuredInt xueLianBailingScore = 0;
    public static ObscuredInt xueLianHeiGuaFuScore = 0;
    public static ObscuredInt xueLianZiLongScore = 0;
    public static ObscuredInt xueLianXuChuScore = 0;
    public static ObscuredInt xueLianSunShangXiangScore = 0;
    public static ObscuredInt xueLianGuiWuScore = 0;
    public static ObscuredInt xueLianGuiJiScore =0;
    //======================任务
    public static float maxlianji = 0; //最大连击数量
    /// <summary>
    /// InitTaskValue loads these progress counters from task progress strings, each from a fixed
    /// task index.
    /// </summary>
    public static float maxhavejznum = 0;//同一局节操数量
    public static float maxhavewdnum = 0;//同一局豆子数量
    public static float maxhavexpnum = 0;//同一局星盘数量
    public static float maxlianjifor10s = 0; 
    public static float maxoncelevelnum = 0;//同一局关卡数量
    //以下全写入文档
    public static float currentlevelnum = 0;//当前通关次数
    
    public static float currentdaojunum = 0;//当前同一局内道具数量
    public static float currenthunhuoshoujinum = 0;//当前同一局内收集魂魄数量

    public static float currentdienum = 0;//当前被电击的次数
    public static float currentBRskillnum = 0;//当前百人哮天模式使用技能的总时长
    public static float currentDKskillnum = 0;//当前稻狼模式使用技能的总时长
    public static float currentXJskillnum = 0;//当前血姬模式使用技能的总时长
    public static float currentrelifenum = 0;
    public static float currentFWdestorynum = 0;
    public static float currentFWnum = 0;//当前福字数量
    public static float currentBairenTime = 0;
    public static float currentDaokuangTime = 0;
    public static float currentXuejiTime = 0;

    public static int chooeslevel_num = 0; //当前选择的关卡
    /// <summary>
    /// InitTaskValue loads this from task 18. A value of 0 keeps the daokuang role locked, and 0 or
    /// 1 keeps the xueji role locked in the role button handlers.
    /// </summary>
    public static float jiesuo_num = 0; //皮肤解锁的数量

    public static bool islastleijifenshu = false;//判断上次累计分数是否清0

    /// <summary>
    /// Loaded in Start and GameSettingStart with a default of 0 when the key is missing.
    /// </summary>
    public static int frist_wudi = 0;
    public static int frist_juanzhou = 0;
    public static int frist_xueping = 0;
    public static int frist_fly = 0;

    /// <summary>
    /// Static, so the one-second addtime timer starts only once per process even if another
    /// instance runs Start.
    /// </summary>
    public static bool IsGameTimer = false;//是否开始游戏计时器

    public static bool ispingjia = false;//是否进行过评价

    /// <summary>
    /// The instance that most recently ran Awake. IosCheakPay passes it as the MonoBehaviour that
    /// runs its request, so it is null until some instance has woken.
    /// </summary>
    static MonoBehaviour self;

    public enum nanDu
    {
        下忍 = 0,
        中忍 = 1,
        上忍 = 2,
        教程 = 3,
        S100 = 4
    }

    public static bool isXueLianMode;
    public static bool isTimeMode;
    public static bool closeEffect;
    public static bool isCheckReset;

    public static int bestlevel = 0;

    public static bool isXiaRen;
    public static bool isZhongRen;
    public static bool isShangRen;
    public static bool isJiaoCheng;

    public static bool is100S;
    /// <summary>
    /// Seconds since 1970 computed from local DateTime.Now, set to "now plus four hours" by
    /// OnWinBoss or SetIsBossTime. It is stored as a string under "isBosstime".
    /// </summary>
    public static long isBosstime = 0;//获取到BOSS的时间
    public static bool isBossShoulie = false;//判断是否已经狩猎
    public static bool isBossStart = false;
    public static int bossModeIndex = 0;//选择了哪种BOSS

    /// <summary>
    /// Selected-skin flags indexed by RoleSkin. The navigation and unlock code clears a role's
    /// whole RoleDict list before setting one entry, so normally one entry per role is true. The
    /// array is saved as JSON under "currentSkin".
    /// </summary>
    public static bool[] CurrentSkin = new bool[18];

    /// <summary>
    /// Unlocked flags indexed by RoleSkin, saved as JSON under "jiesuoSkin". Awake and
    /// GameSettingAwake widen a shorter saved array to 18 slots.
    /// </summary>
    public static bool[] jiesuoSkin = new bool[18];

    public static int[] huaHuaNum = new int[12];

    /// <summary>
    /// Selected role flags. The role handlers set exactly one of them and persist the choice
    /// through SavePlayerSelect. SkinEffect, OnHuanHuaButtonDown, skinHuanHuaQieHuan and both
    /// unlock methods branch on these flags.
    /// </summary>
    public static bool bairenistrue = false;
    public static bool daokuangistrue = false;
    public static bool xuejiistrue = false;

    /// <summary>
    /// Price that OnUpgradeSkinButtonDown checks and deducts, and that skinHuanHuaQieHuan shows.
    /// The navigation methods set it to 30, 60 or 600 depending on the skin index and whether the
    /// skin is already unlocked.
    /// </summary>
    public static int currentSkinDebris = 30;//当前皮肤解锁需要碎片数
    public static int xuelian_num;
    public static int lastleijifenshu;
    /// <summary>
    /// Launch counter mirrored from the "kaiyouxicishu" key.
    /// </summary>
    public static int kaiyouxi_num;
    /// <summary>
    /// RoleSkin index of the skin most recently shown by the skin arrows. Both unlock methods
    /// unlock or reroll exactly this index.
    /// </summary>
    public static int jiesuoSkinNum;
    public float time;//用于计算普通模式时间
    private int rand;//当前随机数

    /// <summary>
    /// Runs once per loaded instance, before Start.
    /// </summary>
    public void Awake() {
        // Turns off the Unity logger for the whole app, so every Debug.Log below is silenced,
        // although its argument strings are still built.
        Debug.unityLogger.logEnabled = false;
        self = this;
        // IsHaveUsed is static, so only the first instance is kept across scene loads. Later
        // instances still run the rest of Awake and replace self.
        if (IsHaveUsed == false){
            DontDestroyOnLoad(this);
            IsHaveUsed = true;
        }

        Debug.Log(isNewYear + " isNewYear!!!!!@@@@@@@#########");
        //kaiyouxi_num	int	游戏总次数	kaiyouxicishu
        kaiyouxi_num = PlayerPrefs.GetInt("kaiyouxicishu");
        // A missing key reads as 0, so the first launch stores 1.
        kaiyouxi_num++;
        PlayerPrefs.SetInt("kaiyouxicishu", kaiyouxi_num);

        // A missing key returns an empty string, which marks a fresh save. In that case only the
        // default skins 0, 4 and 8 are unlocked, as set in the else branch.
        if (PlayerPrefs.GetString("jiesuoSkin") != string.Empty)
        {
            // Parsed into two separate arrays so the widening steps can read the saved values
            // while jiesuoSkin is replaced by a larger array.
            bool[] savedSkins=JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            jiesuoSkin = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            // Saves shorter than 12 slots keep their values by index, except slots 3, 7 and 11,
            // which are forced to false.
            if (savedSkins.Length<12)
            {
                jiesuoSkin=new bool[12];
                jiesuoSkin[0]=savedSkins[0];
                jiesuoSkin[1]=savedSkins[1];
                jiesuoSkin[2]=savedSkins[2];
                jiesuoSkin[3]=false;
                jiesuoSkin[4]=savedSkins[4];
                jiesuoSkin[5]=savedSkins[5];
                jiesuoSkin[6]=savedSkins[6];
                jiesuoSkin[7]=false;
                jiesuoSkin[8]=savedSkins[8];
                jiesuoSkin[9]=savedSkins[9];
                jiesuoSkin[10]=savedSkins[10];
                jiesuoSkin[11]=false;
                // The 12-slot array is written back and read again, so the 18-slot step below
                // copies from it rather than from the shorter original.
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
                savedSkins= JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            }
            // Any array shorter than 18, including one just widened to 12, keeps slots 0 to 11 and
            // gets slots 12 to 17 cleared. For example, a 12-slot save becomes 18 slots with the
            // six higher skins locked. The result is written back at once, so this widening
            // happens only once per save.
            if (savedSkins.Length<18)
            {
				jiesuoSkin=new bool[18];
                jiesuoSkin[0]=savedSkins[0];
                jiesuoSkin[1]=savedSkins[1];
                jiesuoSkin[2]=savedSkins[2];
                jiesuoSkin[3]=savedSkins[3];
                jiesuoSkin[4]=savedSkins[4];
                jiesuoSkin[5]=savedSkins[5];
                jiesuoSkin[6]=savedSkins[6];
                jiesuoSkin[7]=savedSkins[7];
                jiesuoSkin[8]=savedSkins[8];
                jiesuoSkin[9]=savedSkins[9];
                jiesuoSkin[10]=savedSkins[10];
                jiesuoSkin[11]=savedSkins[11];
                jiesuoSkin[12]=false;
                jiesuoSkin[13]=false;
                jiesuoSkin[14]=false;
                jiesuoSkin[15]=false;
                jiesuoSkin[16]=false;
                jiesuoSkin[17]=false;
				PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
            }
        }
        else
        {
            // Defaults for a first run; this is not saved here, and the unlock methods store the
            // array later.
            jiesuoSkin[0] = true;
            jiesuoSkin[4] = true;
            jiesuoSkin[8] = true;
        }
        Debug.Log(PlayerPrefs.GetString("jiesuoSkin") + " jiesuoSkin!!!!!!!!!!!!@@@@@@@@@@@@@@@@@@@@" + jiesuoSkin[0]);
    }

    /// <summary>
    /// Loads settings and saved progress into the static fields after every Awake has run.
    /// GameSettingStart repeats most of this for callers without an instance.
    /// </summary>
    void Start () {

        // The effect switch is stored as an int; 1 means effects are off, and a missing key or any
        // other value means on.
        if (PlayerPrefs.GetInt("ClosedScreenEffect") == 1)
        {
            closeEffect = true;
        }
        else
        {
            closeEffect = false;
        }
        //当前武器计算公式
        int[] testArrary=new int[] { 1, 2, 500, 300 , 200, 600 };
        // Runs CreatWeapon on a fixed array only to log the result. The logger is disabled, and
        // the call changes no state.
        Debug.Log(CreatWeapon(1, testArrary) + "CreatWeapon(1,testArrary)");
        // Copies the base stats into the init_ fields. This must happen before any SkinEffect
        // call, because SkinEffect's reset copies those fields back.
        StartPlayerValue();
			//新年福字数组解析
			if (PlayerPrefs.GetString("mNewYearFontArrary",string.Empty)!=string.Empty)
			{
				// Restores which of the 12 characters were collected. If the key was never saved,
				// the array stays all false.
				mNewYearFontArrary=JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("mNewYearFontArrary"));
			}

        //获取检查弹窗是否弹过
        mAtkEnemyNum = PlayerPrefs.GetInt("GameSetting.mAtkEnemyNum");

        //时间累计
        gametime = PlayerPrefs.GetFloat("gametime");

        // Both counters start from the saved total, so addtime keeps counting up from it.
        curentgametime = PlayerPrefs.GetFloat("gametime");
        //仅存一次道具
        frist_wudi = PlayerPrefs.GetInt("frist_wudi", 0);
        frist_juanzhou = PlayerPrefs.GetInt("frist_juanzhou", 0);
        frist_xueping = PlayerPrefs.GetInt("frist_xueping", 0);
        frist_fly = PlayerPrefs.GetInt("frist_fly", 0);

        // The soul count comes from the loaded user record rather than from prefs, so
        // loadscence.myuser must already be set when Start runs.
        hunhuonum = loadscence.myuser.userhunhuonum;
        // Plain PlayerPrefs key, the same one SaveSuiPianNum writes.
        suiPianNum = PlayerPrefs.GetInt("suipiannum");
        // ObscuredPrefs returns 0 for a missing key, so a new save starts every score record at 0.
        timeModMaxScore = ObscuredPrefs.GetInt("timeModMaxScore");
        xueLianBaiRenScore = ObscuredPrefs.GetInt("xueLianBaiRenScore");

        xueLianDaoKuangScore = ObscuredPrefs.GetInt("xueLianDaoKuangScore");
        xueLianXueJiScore = ObscuredPrefs.GetInt("xueLianXueJiScore");

        xueLianBaiQiScore = ObscuredPrefs.GetInt("xueLianBaiQiScore");
        xueLianWuMianScore = ObscuredPrefs.GetInt("xueLianWuMianScore");
        xueLianTuFuScore = ObscuredPrefs.GetInt("xueLianTuFuScore");
        xueLianSiShenScore = ObscuredPrefs.GetInt("xueLianSiShenScore");
        xueLianBailingScore = ObscuredPrefs.GetInt("xueLianBailingScore");
        xueLianHeiGuaFuScore = ObscuredPrefs.GetInt("xueLianHeiGuaFuScore");
        xueLianZiLongScore = ObscuredPrefs.GetInt("xueLianZiLongScore");
        xueLianXuChuScore = ObscuredPrefs.GetInt("xueLianXuChuScore");
        xueLianSunShangXiangScore = ObscuredPrefs.GetInt("xueLianSunShangXiangScore");
        xueLianGuiWuScore = ObscuredPrefs.GetInt("xueLianGuiWuScore");
        xueLianGuiJiScore = ObscuredPrefs.GetInt("xueLianGuiJiScore");
        Debug.Log(timeModMaxScore+ "!!!!!!!!!!!!!!timeModMaxScore!!!!!!!!!!!!!!");
        Debug.Log(xueLianDaoKuangScore+ "GameSetting.xueLianDaoKuangScore");
        //游戏计时器
        if (IsGameTimer == false)
        {
            // Calls addtime once per second, starting after one second. Invoke timing follows
            // scaled time, so the counter pauses while Time.timeScale is 0.
            InvokeRepeating("addtime", 1, 1);
            IsGameTimer = true;
        }
        //Boss出现时间
        InitBossData();
    }

    /// <summary>
    /// 将指定的皮肤，如果没有就新开启
    /// </summary>
    public static void InitRoles() {
        // The body runs once per process, because isInitRoles is static and never reset. Each of
        // skins 15, 16 and 17 is appended to its role's list when new-year mode is on or that skin
        // is unlocked, so jiesuoSkin must be loaded before the first call.
        if (!isInitRoles) {

            if (GameSetting.isNewYear || GameSetting.jiesuoSkin[(int)RoleSkin.baiRen_ShenCha]) {
                RoleDict.bairen.Add((int)RoleSkin.baiRen_ShenCha);
            }
            if (GameSetting.isNewYear || GameSetting.jiesuoSkin[(int)RoleSkin.daokuang_YuLei]) {
                RoleDict.daokuang.Add((int)RoleSkin.daokuang_YuLei);
            }
            if (GameSetting.isNewYear || GameSetting.jiesuoSkin[(int)RoleSkin.xueji_ChuXi]) {
                RoleDict.xueji.Add((int)RoleSkin.xueji_ChuXi);
            }
            isInitRoles = true;
        }
    }

    /// <summary>
    /// 当MainMenuManager初始化时就初始化这个
    /// </summary>
    public static void GameSettingAwake() {
        // Performs the same launch count and jiesuoSkin widening as Awake, for static callers.
        // Both methods increment "kaiyouxicishu", so running both in one launch counts that launch
        // twice.
        kaiyouxi_num = PlayerPrefs.GetInt("kaiyouxicishu");
        kaiyouxi_num++;
        PlayerPrefs.SetInt("kaiyouxicishu", kaiyouxi_num);

        // Uses the same rules as Awake: below 12 slots, slots 3, 7 and 11 are cleared; below 18
        // slots, slots 12 to 17 are cleared; each widened array is saved at once.
        if (PlayerPrefs.GetString("jiesuoSkin") != string.Empty) {
            bool[] savedSkins = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            jiesuoSkin = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            if (savedSkins.Length < 12) {
                jiesuoSkin = new bool[12];
                jiesuoSkin[0] = savedSkins[0];
                jiesuoSkin[1] = savedSkins[1];
                jiesuoSkin[2] = savedSkins[2];
                jiesuoSkin[3] = false;
                jiesuoSkin[4] = savedSkins[4];
                jiesuoSkin[5] = savedSkins[5];
                jiesuoSkin[6] = savedSkins[6];
                jiesuoSkin[7] = false;
                jiesuoSkin[8] = savedSkins[8];
                jiesuoSkin[9] = savedSkins[9];
                jiesuoSkin[10] = savedSkins[10];
                jiesuoSkin[11] = false;
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
                savedSkins = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("jiesuoSkin"));
            }
            if (savedSkins.Length < 18) {
                jiesuoSkin = new bool[18];
                jiesuoSkin[0] = savedSkins[0];
                jiesuoSkin[1] = savedSkins[1];
                jiesuoSkin[2] = savedSkins[2];
                jiesuoSkin[3] = savedSkins[3];
                jiesuoSkin[4] = savedSkins[4];
                jiesuoSkin[5] = savedSkins[5];
                jiesuoSkin[6] = savedSkins[6];
                jiesuoSkin[7] = savedSkins[7];
                jiesuoSkin[8] = savedSkins[8];
                jiesuoSkin[9] = savedSkins[9];
                jiesuoSkin[10] = savedSkins[10];
                jiesuoSkin[11] = savedSkins[11];
                jiesuoSkin[12] = false;
                jiesuoSkin[13] = false;
                jiesuoSkin[14] = false;
                jiesuoSkin[15] = false;
                jiesuoSkin[16] = false;
                jiesuoSkin[17] = false;
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
            }
        }
        else {
            // Fresh save: only the three default skins are unlocked.
            jiesuoSkin[0] = true;
            jiesuoSkin[4] = true;
            jiesuoSkin[8] = true;
        }
        Debug.Log(PlayerPrefs.GetString("jiesuoSkin") + " jiesuoSkin!!!!!!!!!!!!@@@@@@@@@@@@@@@@@@@@" + jiesuoSkin[0]);
    }
    /// <summary>
    /// 当MainMenuManager start的时候初始化
    /// </summary>
    public static void GameSettingStart() {

        // Differs from Start in three ways: it does not start the addtime timer, and it does not
        // load mNewYearFontArrary or mAtkEnemyNum.
        if (PlayerPrefs.GetInt("ClosedScreenEffect") == 1) {
            closeEffect = true;
        }
        else {
            closeEffect = false;
        }
        //当前武器计算公式
        int[] testArrary = new int[] { 1, 2, 500, 300, 200, 600 };
        Debug.Log(CreatWeapon(1, testArrary) + "CreatWeapon(1,testArrary)");
        // The same ordering rule as in Start applies: the snapshot must exist before any
        // SkinEffect call.
        StartPlayerValue();

        //时间累计
        gametime = PlayerPrefs.GetFloat("gametime");

        curentgametime = PlayerPrefs.GetFloat("gametime");
        //仅存一次道具
        frist_wudi = PlayerPrefs.GetInt("frist_wudi", 0);
        frist_juanzhou = PlayerPrefs.GetInt("frist_juanzhou", 0);
        frist_xueping = PlayerPrefs.GetInt("frist_xueping", 0);
        frist_fly = PlayerPrefs.GetInt("frist_fly", 0);

        // Requires loadscence.myuser to be set, as in Start.
        hunhuonum = loadscence.myuser.userhunhuonum;
        suiPianNum = PlayerPrefs.GetInt("suipiannum");
        timeModMaxScore = ObscuredPrefs.GetInt("timeModMaxScore");

        xueLianBaiRenScore = ObscuredPrefs.GetInt("xueLianBaiRenScore");

        xueLianDaoKuangScore = ObscuredPrefs.GetInt("xueLianDaoKuangScore");
        xueLianXueJiScore = ObscuredPrefs.GetInt("xueLianXueJiScore");

        xueLianBaiQiScore = ObscuredPrefs.GetInt("xueLianBaiQiScore");
        xueLianWuMianScore = ObscuredPrefs.GetInt("xueLianWuMianScore");
        xueLianTuFuScore = ObscuredPrefs.GetInt("xueLianTuFuScore");
        xueLianSiShenScore = ObscuredPrefs.GetInt("xueLianSiShenScore");
        xueLianBailingScore = ObscuredPrefs.GetInt("xueLianBailingScore");
        xueLianHeiGuaFuScore = ObscuredPrefs.GetInt("xueLianHeiGuaFuScore");
        xueLianZiLongScore = ObscuredPrefs.GetInt("xueLianZiLongScore");
        xueLianXuChuScore = ObscuredPrefs.GetInt("xueLianXuChuScore");
        xueLianSunShangXiangScore = ObscuredPrefs.GetInt("xueLianSunShangXiangScore");
        xueLianGuiWuScore = ObscuredPrefs.GetInt("xueLianGuiWuScore");
        xueLianGuiJiScore = ObscuredPrefs.GetInt("xueLianGuiJiScore");
        Debug.Log("xueLianZiLongScore =" + xueLianZiLongScore);
        Debug.Log(timeModMaxScore + "!!!!!!!!!!!!!!timeModMaxScore!!!!!!!!!!!!!!");
        Debug.Log(xueLianDaoKuangScore + "GameSetting.xueLianDaoKuangScore");

        //Boss出现时间
        InitBossData();
    }

    //保存当前碎片数量
    public static void SaveSuiPianNum()
    {
        // Converts the obscured balance to a plain int before writing. Start and GameSettingStart
        // read it back from the same key.
        int current = suiPianNum;

        PlayerPrefs.SetInt("suipiannum", current);
    }

    //更新游戏计时器
    void FixedUpdate()
    {
        // Copies the counter on each physics step, so gametime lags curentgametime by at most one
        // step.
        gametime = curentgametime;
    }
    //创建时增加时间
    public void addtime()
    {
        // Start calls this every second. curentgametime accumulates total seconds, while
        // netGameTime counts the seconds since the last resume.
        curentgametime++;
        netGameTime++;
    }

    //点击百人哮天模式时
    public static void OnBaiRenButtonDown()
    {
        // The first role has no lock check. Clicking it always selects the role, saves the 1/0/0
        // choice and rebinds the skin arrows to the bairen list. The listeners are removed before
        // new ones are added, so repeated clicks never stack handlers.
        Debug.Log("bairren");
        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
        Uimanager._instance.button_nextSkin.onClick.RemoveAllListeners();
        Uimanager._instance.button_lastSkin.onClick.RemoveAllListeners();
        Uimanager._instance.button_nextSkin.onClick.AddListener(OnBaiRenChangeNextSkin);
        Uimanager._instance.button_lastSkin.onClick.AddListener(OnBaiRenChangeLastSkin);
        Uimanager._instance.weijisuodangmemu.SetActive(false);  //未完成界面隐藏
        Uimanager._instance.xuejijiesuo.SetActive(false);
        Uimanager._instance.daokuangjiesuo.SetActive(false);
        // Sets the six paizitexiao effects in a fixed on/off pattern for this role. Each role
        // handler uses its own pattern.
        Uimanager._instance.paizitexiao[0].SetActive(true);
        Uimanager._instance.paizitexiao[1].SetActive(false);
        Uimanager._instance.paizitexiao[2].SetActive(false);
        Uimanager._instance.paizitexiao[3].SetActive(false);
        Uimanager._instance.paizitexiao[4].SetActive(true);
        Uimanager._instance.paizitexiao[5].SetActive(true);
        Uimanager._instance.au_anniu.Play();
        Uimanager._instance.playermemuanimator.Play("playerMemuAnim", 0, -1);
        bairenistrue = true;
        daokuangistrue = false;
        xuejiistrue = false;
        // Persists the role choice for LoadPlayerSelect.
        SavePlayerSelect(1,0,0);
        // Shows role 0's title, intro and talent. OnCheakSkin below may replace them with the
        // selected skin's text.
        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playertitleshuzu[0].text, Uimanager._instance.playerjianjie[0].text, Uimanager._instance.playertianfu[0].text);
        Uimanager._instance.bairenmemu.SetActive(true);     //百人界面打开
        Uimanager._instance.daokuangmemu.SetActive(false);
        Uimanager._instance.xuejimemu.SetActive(false);
        // Each role has its own camera background color, taken from index 0, 1 or 2 of
        // backgroundcolor.
        Uimanager._instance.GetComponent<Camera>().backgroundColor = Uimanager._instance.backgroundcolor[0];
        Uimanager._instance.bairenfuwen.SetActive(true);
        Uimanager._instance.daokuangfuwen.SetActive(false);
        Uimanager._instance.xuejifuwen.SetActive(false);
        // Exactly one of the three chooser animator bools is true after each role click.
        Uimanager._instance.player1choseAnim.SetBool("bairenbtn", true);
        Uimanager._instance.player2choseAnim.SetBool("daokuangbtn", false);
        Uimanager._instance.player3choseAnim.SetBool("xuejibtn", false);
        // Both new-year widgets are hidden here. OnCheakSkin shows newYearText again if the
        // selected skin is 15, 16 or 17.
        Uimanager._instance.newYearText.SetActive(false);
        Uimanager._instance.mNewYearFontUi.SetActive(false);
        // Shows whichever bairen skin CurrentSkin marks and refreshes the price, stats and weapon
        // to match it.
        OnCheakSkin(0,RoleDict.bairen);
    }

    //点击稻狼模式时
    public static void OnDaoKuangButtonDown()
    {
        Debug.Log("OnDaoKuangButtonDown!!!");
        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
        // While jiesuo_num is 0, only the lock overlay appears. The selection flags and saved
        // choice stay unchanged, but the code after this block still switches the panels and
        // arrows to this role.
        if (jiesuo_num == 0)
        {
            Uimanager._instance.daokuangjiesuo.SetActive(true);
            Uimanager._instance.xuejijiesuo.SetActive(false);
            Uimanager._instance.weijisuodangmemu.SetActive(true);
        }
        else
        {
            Uimanager._instance.xuejijiesuo.SetActive(false);
            Uimanager._instance.weijisuodangmemu.SetActive(false); //未完成界面隐藏
            Uimanager._instance.paizitexiao[0].SetActive(false);
            Uimanager._instance.paizitexiao[1].SetActive(true);
            Uimanager._instance.paizitexiao[2].SetActive(false);
            Uimanager._instance.paizitexiao[3].SetActive(true);
            Uimanager._instance.paizitexiao[4].SetActive(false);
            Uimanager._instance.paizitexiao[5].SetActive(true);
            Uimanager._instance.au_anniu.Play();
            daokuangistrue = true;
            bairenistrue = false;
            xuejiistrue = false;
            SavePlayerSelect(0, 1, 0);
            Uimanager._instance.player1choseAnim.SetBool("bairenbtn", false);
            Uimanager._instance.player2choseAnim.SetBool("daokuangbtn", true);
            Uimanager._instance.player3choseAnim.SetBool("xuejibtn", false);
        }
        // The arrow listeners are rebound in both branches, so the arrows browse daokuang skins
        // even while the role is locked.
        Uimanager._instance.button_nextSkin.onClick.RemoveAllListeners();
        Uimanager._instance.button_lastSkin.onClick.RemoveAllListeners();
        Uimanager._instance.button_nextSkin.onClick.AddListener(OnDaoKuangChangeNextSkin);
        Uimanager._instance.button_lastSkin.onClick.AddListener(OnDaoKuangChangeLastSkin);
        Uimanager._instance.playermemuanimator.Play("playerMemuAnim", 0, -1);
        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playertitleshuzu[1].text, Uimanager._instance.playerjianjie[1].text, Uimanager._instance.playertianfu[1].text);
        Uimanager._instance.bairenmemu.SetActive(false);
        Uimanager._instance.daokuangmemu.SetActive(true);
        Uimanager._instance.xuejimemu.SetActive(false);
        Uimanager._instance.GetComponent<Camera>().backgroundColor = Uimanager._instance.backgroundcolor[1];
        Uimanager._instance.bairenfuwen.SetActive(false);
        Uimanager._instance.daokuangfuwen.SetActive(true);
        Uimanager._instance.xuejifuwen.SetActive(false);
        Uimanager._instance.newYearText.SetActive(false);  //和气冲天输入框
        Uimanager._instance.mNewYearFontUi.SetActive(false);
        // Shows the skin CurrentSkin marks for this role, whether the role is locked or not.
        OnCheakSkin(1, RoleDict.daokuang);
		
	}

    //点击血姬模式时
    public static void OnXueJiButtonDown()
    {
        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
        // Locked while jiesuo_num is 0 or 1. Unlike the daokuang handler, this one rebinds the
        // arrows only in the unlocked branch, so when locked they keep the previous role's
        // handlers.
        if (jiesuo_num == 0 || jiesuo_num == 1)
        {
            Uimanager._instance.xuejijiesuo.SetActive(true);
            Uimanager._instance.daokuangjiesuo.SetActive(false);
            Uimanager._instance.weijisuodangmemu.SetActive(true);
        }
        else
        {
            Uimanager._instance.paizitexiao[0].SetActive(false);
            Uimanager._instance.paizitexiao[1].SetActive(false);
            Uimanager._instance.paizitexiao[2].SetActive(true);
            Uimanager._instance.paizitexiao[3].SetActive(true);
            Uimanager._instance.paizitexiao[4].SetActive(true);
            Uimanager._instance.paizitexiao[5].SetActive(false);
            Uimanager._instance.au_anniu.Play();
            xuejiistrue = true;
            bairenistrue = false;
            daokuangistrue = false;
            SavePlayerSelect(0, 0, 1);
			Uimanager._instance.button_nextSkin.onClick.RemoveAllListeners ();
			Uimanager._instance.button_lastSkin.onClick.RemoveAllListeners ();
			Uimanager._instance.button_nextSkin.onClick.AddListener(OnXueJiChangeNextSkin);
			Uimanager._instance.button_lastSkin.onClick.AddListener(OnXueJiChangeLastSkin);
            Uimanager._instance.player1choseAnim.SetBool("bairenbtn", false);
            Uimanager._instance.player2choseAnim.SetBool("daokuangbtn", false);
            Uimanager._instance.player3choseAnim.SetBool("xuejibtn", true);
        }
        // The panels, background, intro and skin model switch to this role even when it is locked.
        Uimanager._instance.playermemuanimator.Play("playerMemuAnim", 0, -1);
        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playertitleshuzu[2].text, Uimanager._instance.playerjianjie[2].text, Uimanager._instance.playertianfu[2].text);
        Uimanager._instance.bairenmemu.SetActive(false);
        Uimanager._instance.daokuangmemu.SetActive(false);
        Uimanager._instance.xuejimemu.SetActive(true);
        Uimanager._instance.GetComponent<Camera>().backgroundColor = Uimanager._instance.backgroundcolor[2];
        Uimanager._instance.bairenfuwen.SetActive(false);
        Uimanager._instance.daokuangfuwen.SetActive(false);
        Uimanager._instance.xuejifuwen.SetActive(true);
        Uimanager._instance.newYearText.SetActive(false); //和气冲天输入框
        Uimanager._instance.mNewYearFontUi.SetActive(false);
        // Refreshes the skin display for this role from CurrentSkin.
        OnCheakSkin(2, RoleDict.xueji);
    }

    /// <summary>
    /// Parameterless wrappers so the skin step methods can be added as UnityAction listeners. Each
    /// wrapper passes the role index and that role's RoleDict list.
    /// </summary>
    public static void OnBaiRenChangeNextSkin()
    {
        OnChangeNextSkin(0, RoleDict.bairen);
    }

    public static void OnBaiRenChangeLastSkin()
    {
        OnChangeLastSkin(0, RoleDict.bairen);
    }

    public static void OnDaoKuangChangeNextSkin()
    {
        OnChangeNextSkin(1, RoleDict.daokuang);
    }

    public static void OnDaoKuangChangeLastSkin()
    {
        OnChangeLastSkin(1, RoleDict.daokuang);
    }

    public static void OnXueJiChangeNextSkin()
    {
        OnChangeNextSkin(2, RoleDict.xueji);
    }

    public static void OnXueJiChangeLastSkin()
    {
        OnChangeLastSkin(2, RoleDict.xueji);
    }

    /// <summary>
    /// Steps the preview forward one entry through the role's skin list, wrapping from the last
    /// entry to the first. The current position is taken from which skinRole model is active. If
    /// none is active, only the sound, overlay and effect stop take place. An unlocked target
    /// becomes the selection and is saved with stats recomputed; a locked target is only previewed.
    /// </summary>
    public static void OnChangeNextSkin(int roleIndex,List<int> role) {
        Uimanager._instance.au_anniu.Play();
        // The lock overlay is shown first and hidden again only when the target skin turns out to
        // be unlocked.
        Uimanager._instance.skinJieSuoDangBan.SetActive(true);

        Uimanager._instance.huanHua_texiao.Stop();
        int roleSkinMinNum = 0;
        // For an empty list this is -1, and the loop does not run.
        int roleSkinMaxNum = role.Count - 1;
        for (int i = roleSkinMinNum; i <= roleSkinMaxNum; i++)
        {
            Debug.Log(roleSkinMinNum + "roleSkinMinNum");
            // activeInHierarchy is also false when a parent object is inactive, so the step only
            // finds a position while the skin models' parents are visible.
            if (Uimanager._instance.skinRole[role[i]].activeInHierarchy)
            {
                Debug.Log(i + "Next");
                // The last entry wraps to entry 0. This branch ends with break, so the block after
                // it runs only when the active entry is not the last.
                if (i == roleSkinMaxNum)
                {
                    Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.jiefeng.text;
                    Uimanager._instance.animatorRole[roleIndex].avatar = Uimanager._instance.avatarRole[role[roleSkinMinNum]];
                    Uimanager._instance.skinRole[role[i]].SetActive(false);
                    Uimanager._instance.skinRole[role[roleSkinMinNum]].SetActive(true);
                    // Preview price while locked: 600 for skins 12 to 14 and 30 for the rest. If
                    // the skin turns out to be unlocked, the price is set again below.
                    if (role[roleSkinMinNum] == 12 || role[roleSkinMinNum] == 13 || role[roleSkinMinNum] == 14)
                    {
                        currentSkinDebris = 600;
                    }
                    else
                    {
                        currentSkinDebris = 30;
                    }
                    // Skins 15 to 17 show newYearText; every other skin hides it.
                    if (role[roleSkinMinNum] == 15 || role[roleSkinMinNum] == 16 || role[roleSkinMinNum] == 17)
                    {
                        Uimanager._instance.newYearText.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.newYearText.SetActive(false);
                    }
                    // mNewSkinInitLife is visible for every skin numbered 12 or higher.
                    if (role[roleSkinMinNum] == 12 || role[roleSkinMinNum] == 13 || role[roleSkinMinNum] == 14 || role[roleSkinMinNum] == 15 || role[roleSkinMinNum] == 16 || role[roleSkinMinNum] == 17)
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(false);
                    }
                    // roleNum is set before the equip call, which receives that skin's entry of
                    // roleWeapon.
                    MyWeaponGM._instance.roleNum = role[roleSkinMinNum];
                    MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[roleSkinMinNum]], false);
                    //最后一个判断的皮肤编号
                    jiesuoSkinNum = role[roleSkinMinNum];
                    Debug.Log(jiesuoSkin[jiesuoSkinNum] + "  jiesuoSkin[jiesuoSkinNum]  " + jiesuoSkinNum);
                    Uimanager._instance.mNewYearFontUi.SetActive(false);
                    // Only an unlocked skin becomes the selection: every skin in this role's list
                    // is cleared, the target is set, the array is saved and SkinEffect recomputes
                    // the stats.
                    if (jiesuoSkin[jiesuoSkinNum])
                    {
                        for (int j = roleSkinMinNum; j <= roleSkinMaxNum; j++)
                        {
                            CurrentSkin[role[j]] = false;
                        }
                        if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                        {
                            currentSkinDebris = 60;
                        }
                        else
                        {
                            currentSkinDebris = 30;
                        }

                        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                        CurrentSkin[jiesuoSkinNum] = true;
                        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                        SkinEffect();
                        Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                        currentSkinDebris = 30;
                    }

                    // Default skins 0, 4 and 8 show the role's own intro and talent. They hide the
                    // upgrade button and the stat panel, since no stat list exists for them.
                    if (jiesuoSkinNum == 0)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[0].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                    }
                    if (jiesuoSkinNum == 4)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[1].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                    }
                    if (jiesuoSkinNum == 8)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[2].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                    }
                    // Updates the price label, turns both keep toggles off and shows the active
                    // skin's stored stat strings.
                    skinHuanHuaQieHuan();
                    // Stops after one move. Without it, the loop would reach the model just
                    // activated and step forward again.
                    break;
                }
                {
                    Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.jiefeng.text;
                    // Non-wrap step to entry i + 1, with the same price, widget, weapon and
                    // selection updates as the wrap case.
                    Uimanager._instance.animatorRole[roleIndex].avatar = Uimanager._instance.avatarRole[role[i + 1]];
                    Uimanager._instance.skinRole[role[i]].SetActive(false);
                    Uimanager._instance.skinRole[role[i + 1]].SetActive(true);
                    if (role[i + 1] == 12 || role[i + 1] == 13 || role[i + 1] == 14)
                    {
                        currentSkinDebris = 600;
                    }
                    else
                    {
                        currentSkinDebris = 30;
                    }
                    if (role[i + 1] == 15 || role[i + 1] == 16 || role[i + 1] == 17)
                    {
                        Uimanager._instance.newYearText.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.newYearText.SetActive(false);
                    }
                    if (role[i + 1] == 12 || role[i + 1] == 13 || role[i + 1] == 14 || role[i + 1] == 15 || role[i + 1] == 16 || role[i + 1] == 17)
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(false);
                    }
                    MyWeaponGM._instance.roleNum = role[i + 1];
                    MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[i + 1]], false);
                    //最后一个判断的皮肤编号
                    jiesuoSkinNum = role[i + 1];
                    Debug.Log(jiesuoSkin[jiesuoSkinNum] + "  jiesuoSkin[jiesuoSkinNum]  " + jiesuoSkinNum);
                    // Only the title is shown here, and the intro and talent lines are cleared.
                    // The upgrade button and stat panel are made visible for this target.
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, string.Empty, string.Empty);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(true);
                    Uimanager._instance.skinValue.SetActive(true);
                    Uimanager._instance.mNewYearFontUi.SetActive(false);
                    // As in the wrap case, only an unlocked target changes CurrentSkin and the
                    // saved selection.
                    if (jiesuoSkin[jiesuoSkinNum])
                    {
                        for (int j2 = roleSkinMinNum; j2 <= roleSkinMaxNum; j2++)
                        {
                            CurrentSkin[role[j2]] = false;
                        }
                        if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                        {
                            currentSkinDebris = 60;
                        }
                        else
                        {
                            currentSkinDebris = 30;
                        }

                        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                        CurrentSkin[jiesuoSkinNum] = true;
                        Debug.Log(i + " CurrentSkin CurrentSkin[i]");
                        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                        SkinEffect();
                        Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                    }
                    else
                    {
                        // For a locked target, the UI manager is told which skin is being
                        // previewed.
                        Uimanager._instance.OnChangeRoleOfNewYear(jiesuoSkinNum);
                    }
                    skinHuanHuaQieHuan();
                    // One step per click, for the same reason as the break above.
                    break;
                }
            }
        }
    }

    //检查是否拥有皮肤
    public static void OnCheakSkin(int roleIndex,List<int> role)
    {
        // Shows the model of every skin that CurrentSkin flags and hides the rest, applying the
        // same avatar, weapon, price and panel updates as the step methods. Normally one flag per
        // role is set. If several are set, each one is applied in list order: the last one's panel
        // state wins, and all of their models stay active.
        int roleSkinMinNum = 0;
        int roleSkinMaxNum = role.Count - 1;
        // Reset first so the price is defined even when no skin in the list is flagged.
        currentSkinDebris = 30;
        for (int i = roleSkinMinNum; i <= roleSkinMaxNum; i++)
        {
            Debug.Log(CurrentSkin[role[i]] + " CurrentSkin[i] " + i);
            // Flagged skins are treated as owned: the price shown is the reroll price.
            if (CurrentSkin[role[i]])
            {
                MyWeaponGM._instance.roleNum = role[i];
                MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[i]], false);
                Uimanager._instance.animatorRole[roleIndex].avatar = Uimanager._instance.avatarRole[role[i]];
                Uimanager._instance.skinRole[role[i]].SetActive(true);
                Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[role[i]].text, string.Empty, string.Empty);
                Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(true);
                Uimanager._instance.skinValue.SetActive(true);
                // Owned skins 12 to 17 reroll for 60 and the rest for 30.
                if (role[i] == 12 || role[i] == 13 || role[i] == 14 || role[i] == 15 || role[i] == 16 || role[i] == 17)
                {
                    currentSkinDebris = 60;
                }
                else
                {
                    currentSkinDebris = 30;
                }
                if (role[i] == 15 || role[i] == 16 || role[i] == 17)
                {
                    Uimanager._instance.newYearText.SetActive(true);
                }
                else
                {
                    Uimanager._instance.newYearText.SetActive(false);
                }
                if (role[i] == 12 || role[i] == 13 || role[i] == 14 || role[i] == 15 || role[i] == 16 || role[i] == 17)
                {
                    Uimanager._instance.mNewSkinInitLife.SetActive(true);
                }
                else
                {
                    Uimanager._instance.mNewSkinInitLife.SetActive(false);
                }
                // A default skin shows the role's intro and talent and hides the upgrade controls,
                // as in the step methods.
                if (role[i] == 0)
                {
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[role[i]].text, Uimanager._instance.playerjianjie[0].text, Uimanager._instance.playerSkinTalent[role[i]].text);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                    Uimanager._instance.skinValue.SetActive(false);
                }
                if (role[i] == 4)
                {
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[role[i]].text, Uimanager._instance.playerjianjie[1].text, Uimanager._instance.playerSkinTalent[role[i]].text);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                    Uimanager._instance.skinValue.SetActive(false);
                }
                if (role[i] == 8)
                {
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[role[i]].text, Uimanager._instance.playerjianjie[2].text, Uimanager._instance.playerSkinTalent[role[i]].text);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                    Uimanager._instance.skinValue.SetActive(false);
                }
                Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                // Recomputes stats for the selected role. For a default skin, SkinEffect just
                // restores the base values.
                SkinEffect();
                skinHuanHuaQieHuan();
            }
            else
            {
                // Unflagged skins are hidden, which is what lets the step methods find the current
                // position from the active model.
                Uimanager._instance.skinRole[role[i]].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Mirror of OnChangeNextSkin that moves one step back, wrapping from entry 0 to the last
    /// entry. The same rules apply: the active model marks the position, only an unlocked target
    /// becomes the selection, and break ends the loop after one move.
    /// </summary>
    public static void OnChangeLastSkin(int roleIndex, List<int> role)
    {
        Uimanager._instance.au_anniu.Play();
        Uimanager._instance.skinJieSuoDangBan.SetActive(true);
        int roleSkinMinNum = 0;
        int roleSkinMaxNum =role.Count-1;
        Uimanager._instance.huanHua_texiao.Stop();
        for (int i = roleSkinMinNum; i <= roleSkinMaxNum; i++)
        {
            if (Uimanager._instance.skinRole[role[i]].gameObject.activeInHierarchy)
            {
                // Entry 0 wraps to the last entry. This branch ends with break, so the block after
                // it handles i - 1 for any i above 0.
                if (i == roleSkinMinNum)
                {
                    Debug.Log(i + "Last");
                    Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.jiefeng.text;
                    // The avatar and model swap to the last entry of the list.
                    Uimanager._instance.animatorRole[roleIndex].avatar = Uimanager._instance.avatarRole[role[roleSkinMaxNum]];
                    Uimanager._instance.skinRole[role[roleSkinMinNum]].SetActive(false);
                    Uimanager._instance.skinRole[role[roleSkinMaxNum]].SetActive(true);
                    if (role[roleSkinMaxNum] == 12 || role[roleSkinMaxNum] == 13 || role[roleSkinMaxNum] == 14)
                    {
                        currentSkinDebris = 600;
                    }
                    else
                    {
                        currentSkinDebris = 30;
                    }
                    if (role[roleSkinMaxNum] == 15 || role[roleSkinMaxNum] == 16 || role[roleSkinMaxNum] == 17)
                    {
                        Uimanager._instance.newYearText.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.newYearText.SetActive(false);
                    }
                    if (role[roleSkinMaxNum] == 12 || role[roleSkinMaxNum] == 13 || role[roleSkinMaxNum] == 14 || role[roleSkinMaxNum] == 15 || role[roleSkinMaxNum] == 16 || role[roleSkinMaxNum] == 17)
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(false);
                    }
                    MyWeaponGM._instance.roleNum = role[roleSkinMaxNum];
                    MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[roleSkinMaxNum]], false);
                    //最后一个判断的皮肤编号
                    jiesuoSkinNum = role[roleSkinMaxNum];
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, string.Empty, string.Empty);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(true);
                    Uimanager._instance.skinValue.SetActive(true);
                    // An unlocked target replaces the role's selection and is saved; a locked one
                    // is passed to OnChangeRoleOfNewYear.
                    if (jiesuoSkin[jiesuoSkinNum])
                    {
                        for (int j = roleSkinMinNum; j <= roleSkinMaxNum; j++)
                        {
                            CurrentSkin[role[j]] = false;
                        }
                        if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                        {
                            currentSkinDebris = 60;
                        }
                        else
                        {
                            currentSkinDebris = 30;
                        }

                        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                        CurrentSkin[jiesuoSkinNum] = true;
                        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                        SkinEffect();
                        Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                    }
                    else
                    {
                        Uimanager._instance.OnChangeRoleOfNewYear(jiesuoSkinNum);
                    }
                    skinHuanHuaQieHuan();
                    break;
                }
                {
                    Debug.Log(i + "Last2");
                    Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.jiefeng.text;
                    // Non-wrap step to entry i - 1.
                    Uimanager._instance.animatorRole[roleIndex].avatar =Uimanager._instance.avatarRole[role[i - 1]];
                    Uimanager._instance.skinRole[role[i]].SetActive(false);
                    Uimanager._instance.skinRole[role[i - 1]].SetActive(true);
                    if (role[i - 1] == 12 || role[i - 1] == 13 || role[i - 1] == 14)
                    {
                        currentSkinDebris = 600;
                    }
                    else
                    {
                        currentSkinDebris = 30;
                    }
                    if (role[i - 1] == 15 || role[i - 1] == 16 || role[i - 1] == 17)
                    {
                        Uimanager._instance.newYearText.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.newYearText.SetActive(false);
                    }
                    if (role[i - 1] == 12 || role[i - 1] == 13 || role[i - 1] == 14 || role[i - 1] == 15 || role[i - 1] == 16 || role[i - 1] == 17)
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(true);
                    }
                    else
                    {
                        Uimanager._instance.mNewSkinInitLife.SetActive(false);
                    }
                    MyWeaponGM._instance.roleNum = role[i - 1];
                    MyWeaponGM._instance.OnClickEquipWeapon(MyWeaponGM._instance.roleWeapon[role[i - 1]], false);
                    //最后一个判断的皮肤编号
                    jiesuoSkinNum = role[i - 1];
                    Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, string.Empty, string.Empty);
                    Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(true);
                    Uimanager._instance.skinValue.SetActive(true);
                    Uimanager._instance.mNewYearFontUi.SetActive(false);
                    // Default-skin check, the same as in the forward step.
                    if (jiesuoSkinNum == 0)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[0].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                    }
                    if (jiesuoSkinNum == 4)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[1].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                    }
                    if (jiesuoSkinNum == 8)
                    {
                        Uimanager._instance.setPlayerjianjie(Uimanager._instance.playerSkinTitle[jiesuoSkinNum].text, Uimanager._instance.playerjianjie[2].text, Uimanager._instance.playerSkinTalent[jiesuoSkinNum].text);
                        Uimanager._instance.button_UpgradeSkin.gameObject.SetActive(false);
                        Uimanager._instance.skinValue.SetActive(false);
                    }
                    // Same selection update as the wrap branch, done after the default-skin panel
                    // changes.
                    if (jiesuoSkin[jiesuoSkinNum])
                    {
                        for (int j2 = roleSkinMinNum; j2 <= roleSkinMaxNum; j2++)
                        {
                            CurrentSkin[role[j2]] = false;
                        }
                        if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                        {
                            currentSkinDebris = 60;
                        }
                        else
                        {
                            currentSkinDebris = 30;
                        }

                        Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                        CurrentSkin[jiesuoSkinNum] = true;
                        PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                        SkinEffect();
                        Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
                    }
                    else
                    {
                        Uimanager._instance.OnChangeRoleOfNewYear(jiesuoSkinNum);
                    }
                    skinHuanHuaQieHuan();
                    break;
                }
            }
        }
    }

    //点击解锁或者更换时
    public static void OnUpgradeSkinButtonDown() {

        // One button both unlocks and rerolls, and either path costs currentSkinDebris shards,
        // because the price is deducted before checking jiesuoSkinNum. For example, 75 shards at a
        // price of 60 leaves 15. The remaining shards then either unlock the previewed skin or pay
        // for OnHuanHuaButtonDown, which rerolls a stat and saves the balance.
        if (suiPianNum >= currentSkinDebris)
        {
            Uimanager._instance.huanHua_texiao.Play();
            Uimanager._instance.au_huodegaojifuwen.Play();
            // The obscured balance is converted to int for the subtraction and back again.
            suiPianNum -= currentSkinDebris;
            Uimanager._instance.suiPian_Num_Text.text = "" + suiPianNum;
            // The locked case unlocks the skin; the unlocked case rerolls a stat.
            if (jiesuoSkin[jiesuoSkinNum] == false)
            {
                //解锁成功（解锁完成）
                jiesuoSkin[jiesuoSkinNum] = true;
                Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                // After an unlock, the displayed price becomes 60 for skins 12 to 17 and 30
                // otherwise, which is what the next reroll of this skin will cost.
                if (jiesuoSkinNum == 12 || jiesuoSkinNum == 13 || jiesuoSkinNum == 14 || jiesuoSkinNum == 15 || jiesuoSkinNum == 16 || jiesuoSkinNum == 17)
                {
                    currentSkinDebris = 60;
                }
                else
                {
                    currentSkinDebris = 30;
                }
                Uimanager._instance.mJieFenSuiPianNum_Text.text = currentSkinDebris.ToString();
                #region 记录

                

                // The balance is saved immediately on this path. On the reroll path,
                // OnHuanHuaButtonDown saves it instead.
                SaveSuiPianNum();
                #endregion
                #region
                // Makes the unlocked skin the only selected entry in the current role's list. If
                // no role flag is set, CurrentSkin is left alone, while jiesuoSkin is still saved
                // below.
                if (bairenistrue)
                {
                    for (int i = 0; i < RoleDict.bairen.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.bairen[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.bairen[i]] = false;
                        }
                    }
                }
                if (daokuangistrue)
                {
                    for (int i = 0; i < RoleDict.daokuang.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.daokuang[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.daokuang[i]] = false;
                        }
                    }
                }
                if (xuejiistrue)
                {
                    for (int i = 0; i < RoleDict.xueji.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.xueji[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.xueji[i]] = false;
                        }
                    }
                }
                //设置皮肤状态
                PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                // The unlock is persisted together with the new selection.
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
                Debug.Log("已解锁！！jiesuoSkinNum " + jiesuoSkinNum);
                #endregion
                // The button label switches to the reroll text now that the skin is owned.
                Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
            }
            else
            {
                OnHuanHuaButtonDown();
            }


        }
        else
        {
            // Nothing is deducted or saved in this case; a tip panel shows the localized
            // not-enough-shards text.
            Uimanager._instance.tipPanel.SetActive(true);
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text = Uimanager._instance.meiYouZuGouPiFuSuiPian_text.text;
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
        }
    }

    //点击解锁或者更换时
    public static void OnUpgradeSkinButtonDownForNewYear(bool mBool) {
        // Same unlock-or-reroll flow, but with no shard cost and no price update. The caller
        // decides eligibility through mBool, and false only shows a fixed tip.
        if (mBool)
        {
            Uimanager._instance.au_huodegaojifuwen.Play();
            // Unlocking here also makes the skin the current role's selection and saves both
            // arrays.
            if (jiesuoSkin[jiesuoSkinNum] == false)
            {
                //解锁成功（解锁完成）
                jiesuoSkin[jiesuoSkinNum] = true;
                Uimanager._instance.skinJieSuoDangBan.SetActive(false);
                #region
                if (bairenistrue)
                {
                    for (int i = 0; i < RoleDict.bairen.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.bairen[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.bairen[i]] = false;
                        }
                    }
                }
                if (daokuangistrue)
                {
                    for (int i = 0; i < RoleDict.daokuang.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.daokuang[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.daokuang[i]] = false;
                        }
                    }
                }
                if (xuejiistrue)
                {
                    for (int i = 0; i < RoleDict.xueji.Count; i++)
                    {
                        if (jiesuoSkinNum == RoleDict.xueji[i])
                        {
                            CurrentSkin[jiesuoSkinNum] = true;
                        }
                        else
                        {
                            CurrentSkin[RoleDict.xueji[i]] = false;
                        }
                    }
                }
                //设置皮肤状态
                PlayerPrefs.SetString("currentSkin", JsonMapper.ToJson(CurrentSkin));
                PlayerPrefs.SetString("jiesuoSkin", JsonMapper.ToJson(jiesuoSkin));
                Debug.Log("已解锁！！jiesuoSkinNum " + jiesuoSkinNum);
                #endregion
                Uimanager._instance.button_UpgradeSkin.transform.GetChild(0).GetComponent<Text>().text = Uimanager._instance.huanhua.text;
            }
            else
            {
                // Rerolling through OnHuanHuaButtonDown also saves the shard balance, even though
                // no shards were spent here.
                OnHuanHuaButtonDown();
            }


        }
        else
        {
            Uimanager._instance.tipPanel.SetActive(true);
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().tipText.text = "还没有集齐新年福字哦";
            Uimanager._instance.tipPanel.GetComponent<TipPanel>().ShowPanel();
        }
    }

    //获取游戏总时间
    public static string GetGameTime()
    {
        // Splits the whole seconds of gametime into days, hours, minutes and seconds by successive
        // subtraction. For example, 93784 s gives 1 day (86400), 2 hours (7200), 3 minutes (180)
        // and 4 seconds, formatted as 01d02h03m04s. D2 pads to two digits but does not cap, so 100
        // days prints as 100d.
        int day = (int)gametime / (60 * 60 * 24);  //天
        int hour = ((int)gametime - day * 60 * 60 * 24) / (60 * 60); //小时
        int minute = ((int)gametime - day * 60 * 60 * 24 - hour * 60 * 60) / (60); //分钟
        int second = (int)gametime - day * 60 * 60 * 24 - hour * 60 * 60 - minute * 60; //秒

        return string.Format("{0:D2}d{1:D2}h{2:D2}m{3:D2}s", day, hour, minute, second);
    }

    //获取游戏总时间（小时）
    public static string GetGameTimeTool(float gametime)
    {
        // The parameter shadows the static gametime. Days are folded into hours, and minutes stay
        // fractional so a partial first minute rounds up. For example, 3630 s gives hour 1 and
        // minute 0.5, which is shown as 1. Other fractions are truncated: 3690 s gives 1.5
        // minutes, shown as 1. The localized unit labels come from Uimanager.
        int day = (int)gametime / (60 * 60 * 24);  //天
        int hour = ((int)gametime - day * 60 * 60 * 24) / (60 * 60); //小时
        float minute = ((gametime - day * 60 * 60 * 24 - hour * 60 * 60)) / (60); //分钟
        int mminute = (int)minute;
        // Only a fraction strictly between 0 and 1 rounds up; exactly 0 stays 0.
        if (minute > 0.0f && minute < 1.0f)
        {
            mminute = 1;
        }

        return day * 24 + hour + Uimanager._instance.hour.text + mminute + Uimanager._instance.minute.text;
    }

    //狩猎boss经完成
    public static void OnWinBoss()
    {
        // Starts the boss cooldown only if none is running. isBosstime becomes now plus 14400 s
        // (four hours), and both values are saved. DateTime.Now is local time, so the value counts
        // local-clock seconds and should only be compared with getCurrentTime, which computes it
        // the same way.
        DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime now = DateTime.Now;
        TimeSpan ts = now - epoch;
        // Convert.ToInt64 rounds the fractional seconds to the nearest whole second instead of
        // truncating.
        long dateDiff = Convert.ToInt64(ts.TotalSeconds);
        if (isBossStart == false)
        {
            // 4 * 60 * 60 = 14400 seconds.
            isBosstime = dateDiff + 4 * 60 * 60;
            isBossStart = true;
            PlayerPrefs.SetInt("isBossStart", 1);
            PlayerPrefs.SetString("isBosstime", isBosstime.ToString());
        }
    }

    public static void SetIsBossTime()
    {
        // Restarts the cooldown unconditionally, without checking or changing isBossStart.
        DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime now = DateTime.Now;
        TimeSpan ts = now - epoch;
        long dateDiff = Convert.ToInt64(ts.TotalSeconds);

        isBosstime = dateDiff + 4 * 60 * 60;
        PlayerPrefs.SetString("isBosstime", isBosstime.ToString());
    }

    //获取当前时间
    public static long getCurrentTime()
    {
        // Uses the same local-clock seconds as OnWinBoss and SetIsBossTime, so it can be compared
        // directly with isBosstime.
        DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime now = DateTime.Now;
        TimeSpan ts = now - epoch;

        return Convert.ToInt64(ts.TotalSeconds);
    }

    //初始化X任务的当前值
    public static float InitCurrentIntTaskValue(int i)
    {
        // Returns task i's progress as a number. A null value is replaced by "0" in the task list,
        // and 0 is returned. float.Parse uses the current culture, which matches the ToString
        // calls that write these values.
        if (taskManager.mytaskList[i].currentvalue != null)
        {
            return float.Parse(taskManager.mytaskList[i].currentvalue);
        }
        else
        {
            taskManager.mytaskList[i].currentvalue = 0.ToString();
            return 0;
        }
    }

    //检测X任务的当前值
    public static void CheakCurrentIntTaskValue(int i, int currentvalue, int targetvalue)
    {
        // Stores only when currentvalue strictly exceeds targetvalue; for example, 10 against 10
        // stores nothing. After storing, it asks taskManager to recheck completion.
        if (currentvalue > targetvalue)
        {
            taskManager.mytaskList[i].currentvalue = currentvalue.ToString();
            Debug.Log(taskManager.mytaskList[i].currentvalue);
            taskManager._instacnce.CheakTasksComplete();
        }
    }

    //玩家分数检测
    public static void CheakCurrentIntTaskValue2(int i, float currentvalue)
    {
        // Always overwrites the stored progress and rechecks completion, with no comparison.
        taskManager.mytaskList[i].currentvalue = currentvalue.ToString();
        taskManager._instacnce.CheakTasksComplete();
    }

    //初始化任务当前值
    public static void InitTaskValue()
    {
        // Each counter reads a fixed task index. Indices 0 to 19 and 21 are read, so the task list
        // must hold at least 22 entries or the indexing fails.
        maxscore = InitCurrentIntTaskValue(0);
        maxlianji = InitCurrentIntTaskValue(1);
        currentFWnum = InitCurrentIntTaskValue(2);
        currentlevelnum = InitCurrentIntTaskValue(3);
        currentdaojunum = InitCurrentIntTaskValue(4);
        currenthunhuoshoujinum = InitCurrentIntTaskValue(5);
        currentBairenTime = InitCurrentIntTaskValue(6);
        currentDaokuangTime = InitCurrentIntTaskValue(7);
        currentXuejiTime = InitCurrentIntTaskValue(8);
        maxhavejznum = InitCurrentIntTaskValue(9);
        maxhavewdnum = InitCurrentIntTaskValue(10);
        maxhavexpnum = InitCurrentIntTaskValue(11);
        currentdienum = InitCurrentIntTaskValue(12);
        currentBRskillnum = InitCurrentIntTaskValue(13);
        currentDKskillnum = InitCurrentIntTaskValue(14);
        currentXJskillnum = InitCurrentIntTaskValue(15);
        maxlianjifor10s = InitCurrentIntTaskValue(16);
        currentrelifenum = InitCurrentIntTaskValue(19);
        maxoncelevelnum = InitCurrentIntTaskValue(21);
        currentFWdestorynum = InitCurrentIntTaskValue(17);
        // jiesuo_num gates the daokuang and xueji role buttons.
        jiesuo_num = InitCurrentIntTaskValue(18);
    }

    //保存当前选择
    public static void SavePlayerSelect(int bairen,int daokuang,int xueji)
    {
        // Stored as three separate 0/1 ints, read back by LoadPlayerSelect.
        PlayerPrefs.SetInt("bairenistrue", bairen);
        PlayerPrefs.SetInt("daokuangistrue", daokuang);
        PlayerPrefs.SetInt("xuejiistrue",xueji);
    }

    //加载当前选择
    public static void LoadPlayerSelect()
    {
        // With no saved choice, bairen defaults to selected (default 1) and the other two to
        // unselected.
        if (PlayerPrefs.GetInt("bairenistrue",1) == 1)
        {
            bairenistrue = true;
        }
        else
        {
            bairenistrue = false;
        }
        // GetInt without a default returns 0 for a missing key.
        if (PlayerPrefs.GetInt("daokuangistrue") == 1)
        {
            daokuangistrue = true;
        }
        else
        {
            daokuangistrue = false;
        }
        if (PlayerPrefs.GetInt("xuejiistrue") == 1)
        {
            xuejiistrue = true;
        }
        else
        {
            xuejiistrue = false;
        }
        Debug.Log(bairenistrue + " " + daokuangistrue + " " + xuejiistrue);
        Debug.Log(PlayerPrefs.GetString("currentSkin", string.Empty) + " PlayerPrefs.GetString");
        // With no saved selection, InitRoles extends the RoleDict lists first, and then the three
        // default skins are selected.
        if (PlayerPrefs.GetString("currentSkin", string.Empty) == string.Empty)
        {
            InitRoles();
            CurrentSkin[0] = true;
            CurrentSkin[4] = true;
            CurrentSkin[8] = true;
        }
        else
        {
            // Parsed twice so that the widening steps below copy from the saved values while
            // CurrentSkin is replaced.
            CurrentSkin = JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("currentSkin", string.Empty));
            bool[] savedSkins= JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("currentSkin", string.Empty));
            // Runs before the role loops below, so those loops already see skins 15 to 17 in the
            // lists when they apply.
            InitRoles();
            // Same widening rules as for jiesuoSkin: below 12 slots, slots 3, 7 and 11 are cleared
            // and the array is saved and reread; below 18 slots, slots 12 to 17 are cleared.
            if (savedSkins.Length<12)
            {
                CurrentSkin=new bool[12];
                CurrentSkin[0]=savedSkins[0];
                CurrentSkin[1]=savedSkins[1];
                CurrentSkin[2]=savedSkins[2];
                CurrentSkin[3]=false;
                CurrentSkin[4]=savedSkins[4];
                CurrentSkin[5]=savedSkins[5];
                CurrentSkin[6]=savedSkins[6];
                CurrentSkin[7]=false;
                CurrentSkin[8]=savedSkins[8];
                CurrentSkin[9]=savedSkins[9];
                CurrentSkin[10]=savedSkins[10];
                CurrentSkin[11]=false;
                PlayerPrefs.SetString("currentSkin",JsonMapper.ToJson(CurrentSkin));
                savedSkins=JsonMapper.ToObject<bool[]>(PlayerPrefs.GetString("currentSkin", string.Empty));
            }
			if (savedSkins.Length<18)
			{
				CurrentSkin=new bool[18];
				CurrentSkin[0]=savedSkins[0];
				CurrentSkin[1]=savedSkins[1];
				CurrentSkin[2]=savedSkins[2];
				CurrentSkin[3]=savedSkins[3];
				CurrentSkin[4]=savedSkins[4];
				CurrentSkin[5]=savedSkins[5];
				CurrentSkin[6]=savedSkins[6];
				CurrentSkin[7]=savedSkins[7];
				CurrentSkin[8]=savedSkins[8];
				CurrentSkin[9]=savedSkins[9];
				CurrentSkin[10]=savedSkins[10];
				CurrentSkin[11]=savedSkins[11];
				CurrentSkin[12]=false;
				CurrentSkin[13]=false;
				CurrentSkin[14]=false;
				CurrentSkin[15]=false;
				CurrentSkin[16]=false;
				CurrentSkin[17]=false;
				PlayerPrefs.SetString("currentSkin",JsonMapper.ToJson(CurrentSkin));
			}
        }
        // Repairs each role's selection. Entry 0 is set true on each pass until the first true
        // entry j is found; then entry 0 is cleared and entry j kept. For example, [false, false,
        // true] stays as it is, and all false ends with entry 0 true. If entry 0 is itself the
        // first true one, it is cleared and set again. Entries after the first true one are not
        // cleared.
        for (int j = 0; j < RoleDict.bairen.Count; j++)
        {
            if (CurrentSkin[RoleDict.bairen[j]])
            {
                CurrentSkin[RoleDict.bairen[0]] = false;
                CurrentSkin[RoleDict.bairen[j]] = true;
                break;
            }
            CurrentSkin[RoleDict.bairen[0]] = true;
        }
        for (int l = 0; l < RoleDict.daokuang.Count; l++)
        {
            if (CurrentSkin[RoleDict.daokuang[l]])
            {
                CurrentSkin[RoleDict.daokuang[0]] = false;
                CurrentSkin[RoleDict.daokuang[l]] = true;
                break;
            }
            CurrentSkin[RoleDict.daokuang[0]] = true;
        }
        for (int j = 0; j < RoleDict.xueji.Count; j++)
        {
            if (CurrentSkin[RoleDict.xueji[j]])
            {
                CurrentSkin[RoleDict.xueji[0]] = false;
                CurrentSkin[RoleDict.xueji[j]] = true;
                break;
            }
            CurrentSkin[RoleDict.xueji[0]] = true;
        }
    }

    //记载当前初始属性值
    public static void StartPlayerValue()
    {
        // Copies the current myfuwen values into the init_ fields, so it must run after those
        // values are final and before SkinEffect's first reset.
        Debug.Log("StartPlayerValue~~~~~");
        init_numPlayer1_bairenskill = myfuwen.numPlayer1_bairenskill;
        init_numPlayer1_crossnumber = myfuwen.numPlayer1_crossnumber;
        init_numPlayer1_lifeRecoverSpeed = myfuwen.numPlayer1_lifeRecoverSpeed;
        init_numPlayer1_MaxlifeValue = myfuwen.numPlayer1_MaxlifeValue;
        init_numPlayer1_skillRecoverSpeed = myfuwen.numPlayer1_skillRecoverSpeed;
        init_numPlayer1_wuditime = myfuwen.numPlayer1_wuditime;

        init_numPlayer2_crossnumber = myfuwen.numPlayer2_crossnumber;
        init_numPlayer2_daokuangskill = myfuwen.numPlayer2_daokuangskill;
        init_numPlayer2_lifeRecoverSpeed = myfuwen.numPlayer2_lifeRecoverSpeed;
        init_numPlayer2_MaxlifeValue = myfuwen.numPlayer2_MaxlifeValue;
        init_numPlayer2_skillRecoverSpeed = myfuwen.numPlayer2_skillRecoverSpeed;
        init_numPlayer2_wuditime = myfuwen.numPlayer2_wuditime;

        init_numPlayer3_crossnumber = myfuwen.numPlayer3_crossnumber;
        init_numPlayer3_lifeRecoverSpeed = myfuwen.numPlayer3_lifeRecoverSpeed;
        init_numPlayer3_MaxlifeValue = myfuwen.numPlayer3_MaxlifeValue;
        init_numPlayer3_skillRecoverSpeed = myfuwen.numPlayer3_skillRecoverSpeed;
        init_numPlayer3_wuditime = myfuwen.numPlayer3_wuditime;
        init_numPlayer3_xuejiskill = myfuwen.numPlayer3_xuejiskill;
        Debug.Log(init_numPlayer1_bairenskill+"init_numPlayer1_bairenskill!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
    }

    //重新记载初始属性
    public static void InitPlyaerValue()
    {
        // Restores all three roles at once, whichever role is selected.
        numPlayer1_bairenskill = init_numPlayer1_bairenskill;
        numPlayer1_crossnumber = init_numPlayer1_crossnumber;
        numPlayer1_lifeRecoverSpeed = init_numPlayer1_lifeRecoverSpeed;
        numPlayer1_MaxlifeValue = init_numPlayer1_MaxlifeValue;
        numPlayer1_skillRecoverSpeed = init_numPlayer1_skillRecoverSpeed;
        numPlayer1_wuditime = init_numPlayer1_wuditime;

        numPlayer2_crossnumber = init_numPlayer2_crossnumber;
        numPlayer2_daokuangskill = init_numPlayer2_daokuangskill;
        numPlayer2_lifeRecoverSpeed = init_numPlayer2_lifeRecoverSpeed;
        numPlayer2_MaxlifeValue = init_numPlayer2_MaxlifeValue;
        numPlayer2_skillRecoverSpeed = init_numPlayer2_skillRecoverSpeed;
        numPlayer2_wuditime = init_numPlayer2_wuditime;

        numPlayer3_crossnumber = init_numPlayer3_crossnumber;
        numPlayer3_lifeRecoverSpeed =init_numPlayer3_lifeRecoverSpeed;
        numPlayer3_MaxlifeValue = init_numPlayer3_MaxlifeValue;
        numPlayer3_skillRecoverSpeed = init_numPlayer3_skillRecoverSpeed;
        numPlayer3_wuditime = init_numPlayer3_wuditime;
        numPlayer3_xuejiskill = init_numPlayer3_xuejiskill;
    }

    //判断皮肤效果
    public static void SkinEffect()
    {
        // Rebuilds the selected role's stats from the init_ snapshot and then applies the
        // multipliers of that role's flagged skins. The default-skin branches are empty, which
        // leaves the base values. Resetting first stops repeated calls from compounding: with a
        // base of 20 and a 1.2 multiplier, two calls give 24, not 28.8.
        if (bairenistrue)
        {
            // InitPlyaerValue resets all three roles. If more than one role flag were set, a later
            // block would undo the earlier role's multipliers.
            InitPlyaerValue();
            if (CurrentSkin[(int)RoleSkin.baiRen_Normal0])
            {
            }
            // Every flagged skin of the role is applied in turn, so two flagged skins would
            // multiply one after the other.
            if (CurrentSkin[(int)RoleSkin.baiRen_WuMian1])
            {
                SetSkinValue(list_baiRen_WuMian1, 0);
            }
            if (CurrentSkin[(int)RoleSkin.baiRen_BaiQi2])
            {
                SetSkinValue(list_baiRen_BaiQi2, 0);
            }
            if (CurrentSkin[(int)RoleSkin.baiRen_ZiLong])
            {
                SetSkinValue(list_baiRen_ZiLong, 0);
            }
            if (CurrentSkin[(int)RoleSkin.baiRen_GuiRen])
            {
                SetSkinValue(list_baiRen_GuiRen, 0);
            }
            if (CurrentSkin[(int)RoleSkin.baiRen_ShenCha])
            {
                SetSkinValue(list_baiRen_ShenCha, 0);
            }
        }
        if (daokuangistrue)
        {
            InitPlyaerValue();
            if (CurrentSkin[(int)RoleSkin.daoKuang_Normal0])
            {
            }
            if (CurrentSkin[(int)RoleSkin.daoKuang_TuFu1])
            {
                SetSkinValue(list_daoKuang_TuFu1, 1);
            }
            if (CurrentSkin[(int)RoleSkin.daoKuang_SiShen2])
            {
                SetSkinValue(list_daoKuang_SiShen2, 1);
            }
            if (CurrentSkin[(int)RoleSkin.daokuang_XuChu])
            {
                SetSkinValue(list_daoKuang_XuChu, 1);
            }
            if (CurrentSkin[(int)RoleSkin.daokuang_GuiWu])
            {
                SetSkinValue(list_daoKuang_GuiWu, 1);
            }
            if (CurrentSkin[(int)RoleSkin.daokuang_YuLei])
            {
                SetSkinValue(list_daoKuang_YuLei, 1);
            }
        }
        if (xuejiistrue)
        {
            InitPlyaerValue();
            if (CurrentSkin[(int)RoleSkin.xueJi_Noraml0])
            {
            }
            if (CurrentSkin[(int)RoleSkin.xueJi_BaiLing1])
            {
                SetSkinValue(list_xueJi_BaiLing1, 2);
            }
            if (CurrentSkin[(int)RoleSkin.xueJi_HeiGuaFu2])
            {
                SetSkinValue(list_xueJi_HeiGuaFu2, 2);
            }
            if (CurrentSkin[(int)RoleSkin.xueji_WeiZhi])
            {
                SetSkinValue(list_xueJi_WeiZhi, 2);
            }
            if (CurrentSkin[(int)RoleSkin.xueji_GuiJi])
            {
                SetSkinValue(list_xueji_GuiJi, 2);
            }
            if (CurrentSkin[(int)RoleSkin.xueji_ChuXi])
            {
                SetSkinValue(list_xueji_ChuXi, 2);
            }
        }
        // Dumps the resulting stats; silenced because the logger is off.
        debugmyvalue();
    }

    //点击幻化按钮时
    public static void OnHuanHuaButtonDown()
    {
        // Rolls one new stat string and hands it to skinHuanHuaJudge for the first flagged
        // non-default skin of the selected role. It then saves all stat lists and the shard
        // balance. Random.Range with int bounds excludes the upper bound, so randIndex runs from 0
        // to Length inclusive. Length picks the role's skill label, and any lower value picks a
        // normal label; with n normal labels, the skill comes up with chance 1/(n+1).
        string currentskins = string.Empty;
        int randIndex = UnityEngine.Random.Range(0, Uimanager._instance.text_SkinNrmal.Length + 1);
        // Every fresh roll is worth 1.2; only later upgrades in skinHuanHuaJudge raise it.
        float currentSkinValue = 1.2f;//当前玩家幻化的参数值
        if (randIndex == Uimanager._instance.text_SkinNrmal.Length)
        {
            if (bairenistrue)
            {
                currentskins = Uimanager._instance.text_SkinSkill[0].text;
            }
            else if (daokuangistrue)
            {
                currentskins = Uimanager._instance.text_SkinSkill[1].text;
            }
            else if (xuejiistrue)
            {
                currentskins = Uimanager._instance.text_SkinSkill[2].text;
            }
        }
        else
        {
            currentskins = Uimanager._instance.text_SkinNrmal[randIndex].text;
        }
        // Produces the label, then "x", then the value, for example a label followed by x1.2. If
        // no role flag is set and the skill outcome is drawn, the label is empty and the string is
        // just "x1.2".
        string currentstr = currentskins + "x" + currentSkinValue;//当前玩家幻化的属性
        // Only the first flagged skin in the chain receives the roll. With no non-default skin
        // flagged, nothing is written, but the lists and balance are still saved.
        if (bairenistrue)
        {
            if (CurrentSkin[(int)RoleSkin.baiRen_WuMian1])
            {
                skinHuanHuaJudge(list_baiRen_WuMian1, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.baiRen_BaiQi2])
            {
                skinHuanHuaJudge(list_baiRen_BaiQi2, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.baiRen_ZiLong])
            {
                skinHuanHuaJudge(list_baiRen_ZiLong, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.baiRen_GuiRen])
            {
                skinHuanHuaJudge(list_baiRen_GuiRen, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.baiRen_ShenCha])
            {
                skinHuanHuaJudge(list_baiRen_ShenCha, currentstr);
            }
        }
        if (daokuangistrue)
        {
            if (CurrentSkin[(int)RoleSkin.daoKuang_TuFu1])
            {
                skinHuanHuaJudge(list_daoKuang_TuFu1, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.daoKuang_SiShen2])
            {
                skinHuanHuaJudge(list_daoKuang_SiShen2, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.daokuang_XuChu])
            {
                skinHuanHuaJudge(list_daoKuang_XuChu, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.daokuang_GuiWu])
            {
                skinHuanHuaJudge(list_daoKuang_GuiWu, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.daokuang_YuLei])
            {
                skinHuanHuaJudge(list_daoKuang_YuLei, currentstr);
            }
        }
        if (xuejiistrue)
        {
            if (CurrentSkin[(int)RoleSkin.xueJi_BaiLing1])
            {
                skinHuanHuaJudge(list_xueJi_BaiLing1, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.xueJi_HeiGuaFu2])
            {
                skinHuanHuaJudge(list_xueJi_HeiGuaFu2, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.xueji_WeiZhi])
            {
                skinHuanHuaJudge(list_xueJi_WeiZhi, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.xueji_GuiJi])
            {
                skinHuanHuaJudge(list_xueji_GuiJi, currentstr);
            }
            else if (CurrentSkin[(int)RoleSkin.xueji_ChuXi])
            {
                skinHuanHuaJudge(list_xueji_ChuXi, currentstr);
            }
        }
        Debug.Log(currentstr);
        // Saves every list, not just the one changed.
        SaveHuanHuaValue();
        SaveSuiPianNum();
    }

    //判断是否计算幻化
    public static void skinHuanHuaJudge(string[] skinStr, string currentstr)
    {
        // Decides where a new roll goes. Slot 0 is filled first (null or a single space counts as
        // empty), then slot 1 if it is null. Once both are filled, the toggles decide: with
        // neither on, a random slot's multiplier is upgraded; with only baoliu2Toggle on, slot 1
        // is replaced; with only baoliu1Toggle on, slot 0 is replaced; with both on, slot 0 or 1
        // is replaced at random.
        Debug.Log(skinStr[0] + "  skinStr[0]");
        if (skinStr[0] == null || skinStr[0] == " ")
        {
            skinStr[0] = currentstr;
            Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = currentstr;
        }
        else if (skinStr[0] != null && skinStr[1] == null)
        {
            skinStr[1] = currentstr;
            Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = currentstr;
        }
        else
        {
            // Picks an index from 0 to 3 and reads the skinValue child at that index, so skinValue
            // needs at least four children with Text. When the index is 2 or 3, the upgraded
            // string is written into a main-attribute slot of the list.
            int index = UnityEngine.Random.Range(0, 4);
            if (Uimanager._instance.baoliu1Toggle.isOn == false && Uimanager._instance.baoliu2Toggle.isOn == false)
            {
                // parts[1] is taken as the multiplier, which holds only while the label itself
                // contains no "x".
                string[] parts = Uimanager._instance.skinValue.transform.GetChild(index).GetComponent<Text>().text.Split(new char[] { 'x' });
                float newValue = 0.2f;
                Debug.Log(parts[1]);
                // The step shrinks as the multiplier grows. Below 2 it adds 0.1 (1.2 becomes 1.3).
                // From 2 up to 2.5 it adds 0.05. From 2.5 up to 3 it adds 0.02, because the third
                // test overrides the second (2.6 becomes 2.62). From 3 up to 3.5 it adds 0.005,
                // and from 3.5 up it adds 0.001.
                if (float.Parse(parts[1]) < 2)
                {
                    newValue = float.Parse(parts[1]) + 0.1f;
                }
                if (float.Parse(parts[1]) >= 2 && float.Parse(parts[1]) < 3)
                {
                    newValue = float.Parse(parts[1]) + 0.05f;
                }
                if (float.Parse(parts[1]) >= 2.5 && float.Parse(parts[1]) < 3)
                {
                    newValue = float.Parse(parts[1]) + 0.02f;
                }
                else if (float.Parse(parts[1]) >= 3 && float.Parse(parts[1]) < 3.5f)
                {
                    newValue = float.Parse(parts[1]) + 0.005f;
                }
                else if (float.Parse(parts[1]) >= 3.5f)
                {
                    newValue = float.Parse(parts[1]) + 0.001f;
                }
                // The label is kept and only the number changes, in both the list and the
                // displayed text.
                skinStr[index] = parts[0] + "x" + newValue;
                Uimanager._instance.skinValue.transform.GetChild(index).GetComponent<Text>().text = skinStr[index];
            }
            else if (Uimanager._instance.baoliu1Toggle.isOn == false && Uimanager._instance.baoliu2Toggle.isOn == true)
            {
                // A replacement that equals the current text is rerolled once, and the second roll
                // may still be the same.
                if (Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text == currentstr)
                {
                    currentstr = RandHuanHua();
                    Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = currentstr;
                    skinStr[1] = currentstr;
                }
                else
                {
                    Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = currentstr;
                    skinStr[1] = currentstr;
                }
            }
            else if (Uimanager._instance.baoliu2Toggle.isOn == false && Uimanager._instance.baoliu1Toggle.isOn == true)
            {
                if (Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text == currentstr)
                {
                    currentstr = RandHuanHua();
                    Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = currentstr;
                    skinStr[0] = currentstr;
                }
                else
                {
                    Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = currentstr;
                    skinStr[0] = currentstr;
                }
            }
            else if (Uimanager._instance.baoliu2Toggle.isOn == true && Uimanager._instance.baoliu1Toggle.isOn == true)
            {
                // Range(0, 2) yields only 0 or 1, so the main-attribute slots are never replaced
                // here.
                index = UnityEngine.Random.Range(0, 2);//随机幻化数组
                Debug.Log(index + "numrand");
                if (Uimanager._instance.skinValue.transform.GetChild(index).GetComponent<Text>().text == currentstr)
                {
                    currentstr = RandHuanHua();
                    Uimanager._instance.skinValue.transform.GetChild(index).GetComponent<Text>().text = currentstr;
                    skinStr[index] = currentstr;
                }
                else
                {
                    Uimanager._instance.skinValue.transform.GetChild(index).GetComponent<Text>().text = currentstr;
                    skinStr[index] = currentstr;
                    Debug.Log("已保存");
                }
            }
        }
    }

    //幻化数值切换
    public static void skinHuanHuaQieHuan()
    {
        // Shows the stat strings of whichever of the selected role's skin models is active. It
        // tests activeSelf rather than the hierarchy test used for stepping. Slots 0 and 1 go to
        // the skinValue children, and slots 2 and 3 to the two main-attribute labels. Default
        // skins have no branch, so the previous texts remain on screen.
        Uimanager._instance.mJieFenSuiPianNum_Text.text = currentSkinDebris.ToString();
        // Both keep toggles are turned off on every switch, so a choice never carries over to
        // another skin.
        Uimanager._instance.baoliu1Toggle.isOn = false;
        Uimanager._instance.baoliu2Toggle.isOn = false;
        if (bairenistrue)
        {
            if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_WuMian1].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_WuMian1[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_WuMian1[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_WuMian1[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_WuMian1[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_BaiQi2].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_BaiQi2[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_BaiQi2[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_BaiQi2[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_BaiQi2[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_ZiLong].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_ZiLong[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_ZiLong[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_ZiLong[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_ZiLong[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_GuiRen].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_GuiRen[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_GuiRen[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_GuiRen[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_GuiRen[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.baiRen_ShenCha].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_baiRen_ShenCha[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_baiRen_ShenCha[1];
                Uimanager._instance.skinZhuShuXing01.text = list_baiRen_ShenCha[2];
                Uimanager._instance.skinZhuShuXing02.text = list_baiRen_ShenCha[3];
            }
        }
        if (daokuangistrue)
        {
            if (Uimanager._instance.skinRole[(int)RoleSkin.daoKuang_TuFu1].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_TuFu1[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_TuFu1[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_TuFu1[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_TuFu1[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.daoKuang_SiShen2].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_SiShen2[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_SiShen2[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_SiShen2[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_SiShen2[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.daokuang_XuChu].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_XuChu[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_XuChu[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_XuChu[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_XuChu[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.daokuang_GuiWu].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_GuiWu[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_GuiWu[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_GuiWu[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_GuiWu[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.daokuang_YuLei].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_daoKuang_YuLei[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_daoKuang_YuLei[1];
                Uimanager._instance.skinZhuShuXing01.text = list_daoKuang_YuLei[2];
                Uimanager._instance.skinZhuShuXing02.text = list_daoKuang_YuLei[3];
            }
        }
        if (xuejiistrue)
        {
            if (Uimanager._instance.skinRole[(int)RoleSkin.xueJi_BaiLing1].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueJi_BaiLing1[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueJi_BaiLing1[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueJi_BaiLing1[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueJi_BaiLing1[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.xueJi_HeiGuaFu2].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueJi_HeiGuaFu2[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueJi_HeiGuaFu2[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueJi_HeiGuaFu2[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueJi_HeiGuaFu2[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.xueji_WeiZhi].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueJi_WeiZhi[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueJi_WeiZhi[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueJi_WeiZhi[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueJi_WeiZhi[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.xueji_GuiJi].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueji_GuiJi[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueji_GuiJi[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueji_GuiJi[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueji_GuiJi[3];
            }
            else if (Uimanager._instance.skinRole[(int)RoleSkin.xueji_ChuXi].activeSelf)
            {
                Uimanager._instance.skinValue.transform.GetChild(0).GetComponent<Text>().text = list_xueji_ChuXi[0];
                Uimanager._instance.skinValue.transform.GetChild(1).GetComponent<Text>().text = list_xueji_ChuXi[1];
                Uimanager._instance.skinZhuShuXing01.text = list_xueji_ChuXi[2];
                Uimanager._instance.skinZhuShuXing02.text = list_xueji_ChuXi[3];
            }
        }
    }

    //设置皮肤的值
    public static void SetSkinValue(string[] playerSkin, int player)
    {
        // Sums the multipliers of all four strings per stat, then multiplies the chosen role's
        // live stats by each non-zero sum. These are sums, not products: two max-life strings of
        // 1.2 give 2.4, so a base of 20 becomes 48. A stat with no string keeps its value, since a
        // sum of 0 skips the multiply.
        float maxLifeValue = 0;
        float liferecoverspeed = 0;
        float crossnumber = 0;
        float wudidunshang = 0;
        float skillrecoverspeed = 0;
        float bairenskill = 0;
        float daokuangskill = 0;
        float xuejiskill = 0;

        for (int i = 0; i < playerSkin.Length; i++)
        {
            if (playerSkin[i] != null)
            {
                string[] currentskinstr = playerSkin[i].Split(new char[] { 'x' });
                // Rejoins labels that contain "x": "AxBx1.5" splits into A, B and 1.5, so the
                // label becomes "AxB" and the number 1.5.
                if (currentskinstr.Length > 2)
                {
                    for (int j = 1; j < currentskinstr.Length - 1; j++)
                    {
                        currentskinstr[0] = currentskinstr[0] + "x" + currentskinstr[j];
                    }
                    currentskinstr[1] = currentskinstr[currentskinstr.Length - 1];
                }
                // Strings without any "x" are skipped.
                if (currentskinstr.Length > 1)
                {
                    string currentskinnum = currentskinstr[1];

                    // Labels are matched against the current Uimanager texts, so stored strings
                    // only count while they equal those texts exactly.
                    if (currentskinstr[0] == Uimanager._instance.text_SkinNrmal[0].text)
                    {
                        maxLifeValue += float.Parse(currentskinnum);
                    }
                    else if (currentskinstr[0] == Uimanager._instance.text_SkinNrmal[1].text)
                    {
                        liferecoverspeed += float.Parse(currentskinnum);
                    }
                    else if (currentskinstr[0] == Uimanager._instance.text_SkinNrmal[2].text)
                    {
                        crossnumber += float.Parse(currentskinnum);
                    }
                    else if (currentskinstr[0] == Uimanager._instance.text_SkinNrmal[3].text)
                    {
                        wudidunshang += float.Parse(currentskinnum);
                    }
                    else if (currentskinstr[0] == Uimanager._instance.text_SkinNrmal[4].text)
                    {
                        skillrecoverspeed += float.Parse(currentskinnum);
                    }
                    else if (currentskinstr[0] == Uimanager._instance.text_SkinSkill[0].text)
                    {
                        bairenskill += float.Parse(currentskinnum);
                    }
                    else if (currentskinstr[0] == Uimanager._instance.text_SkinSkill[1].text)
                    {
                        daokuangskill += float.Parse(currentskinnum);
                    }
                    else if (currentskinstr[0] == Uimanager._instance.text_SkinSkill[2].text)
                    {
                        xuejiskill += float.Parse(currentskinnum);
                    }
                }
            }
        }
        // Entries not matching any label add nothing, and float.Parse throws on a number it cannot
        // read.
        if (player == 0)
        {
            if (maxLifeValue > 0)
            {
                numPlayer1_MaxlifeValue *= maxLifeValue;
            }
            if (liferecoverspeed > 0)
            {
                numPlayer1_lifeRecoverSpeed *= liferecoverspeed;
            }
            if (crossnumber > 0)
            {
                numPlayer1_crossnumber *= crossnumber;
            }
            if (wudidunshang > 0)
            {
                numPlayer1_wuditime *= wudidunshang;
            }
            if (skillrecoverspeed > 0)
            {
                numPlayer1_skillRecoverSpeed *= skillrecoverspeed;
            }
            if (bairenskill > 0)
            {
                numPlayer1_bairenskill *= bairenskill;
            }
        }
        if (player == 1)
        {
            if (maxLifeValue > 0)
            {
                numPlayer2_MaxlifeValue *= maxLifeValue;
            }
            if (liferecoverspeed > 0)
            {
                numPlayer2_lifeRecoverSpeed *= liferecoverspeed;
            }
            if (crossnumber > 0)
            {
                numPlayer2_crossnumber *= crossnumber;
            }
            if (wudidunshang > 0)
            {
                numPlayer2_wuditime *= wudidunshang;
            }
            if (skillrecoverspeed > 0)
            {
                numPlayer2_skillRecoverSpeed *= skillrecoverspeed;
            }
            if (daokuangskill > 0)
            {
                numPlayer2_daokuangskill *= daokuangskill;
            }
        }
        if (player == 2)
        {
            if (maxLifeValue > 0)
            {
                numPlayer3_MaxlifeValue *= maxLifeValue;
            }
            if (liferecoverspeed > 0)
            {
                numPlayer3_lifeRecoverSpeed *= liferecoverspeed;
            }
            if (crossnumber > 0)
            {
                numPlayer3_crossnumber *= crossnumber;
            }
            if (wudidunshang > 0)
            {
                numPlayer3_wuditime *= wudidunshang;
            }
            if (skillrecoverspeed > 0)
            {
                numPlayer3_skillRecoverSpeed *= skillrecoverspeed;
            }
            if (xuejiskill > 0)
            {
                numPlayer3_xuejiskill *= xuejiskill;
            }
        }
    }

    //设置武器的值
    public static void SetWeaponValue(List<string> Weapon, int player)
    {
        // Adds weapon bonuses rather than multiplying, using "+" between label and amount; for
        // example, a max-life entry of +5 raises 20 to 25. The list is skipped when its first
        // entry is null or a single space. Weapon[0] is read first, so the list must hold at least
        // one element.
        if (Weapon[0] != null && Weapon[0] != " ")
        {
            for (int i = 0; i < Weapon.Count; i++)
            {
                string[] currentweaponstr = Weapon[i].Split(new char[] { '+' });
                if (currentweaponstr.Length > 1)
                {
                    string currentweaponnum = currentweaponstr[1];
                    if (currentweaponstr[0] == Uimanager._instance.text_SkinNrmal[0].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_MaxlifeValue += float.Parse(currentweaponnum);
                        }
                        if (player == 1)
                        {
                            numPlayer2_MaxlifeValue += float.Parse(currentweaponnum);
                        }
                        if (player == 2)
                        {
                            numPlayer3_MaxlifeValue += float.Parse(currentweaponnum);
                        }
                    }
                    else if (currentweaponstr[0] == Uimanager._instance.text_SkinNrmal[1].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_lifeRecoverSpeed += float.Parse(currentweaponnum);
                        }
                        if (player == 1)
                        {
                            numPlayer2_lifeRecoverSpeed += float.Parse(currentweaponnum);
                        }
                        if (player == 2)
                        {
                            numPlayer3_lifeRecoverSpeed += float.Parse(currentweaponnum);
                        }
                    }
                    else if (currentweaponstr[0] == Uimanager._instance.text_SkinNrmal[2].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_crossnumber += float.Parse(currentweaponnum);
                        }
                        if (player == 1)
                        {
                            numPlayer2_crossnumber += float.Parse(currentweaponnum);
                        }
                        if (player == 2)
                        {
                            numPlayer3_crossnumber += float.Parse(currentweaponnum);
                        }
                    }
                    else if (currentweaponstr[0] == Uimanager._instance.text_SkinNrmal[3].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_wuditime += float.Parse(currentweaponnum);
                        }
                        if (player == 1)
                        {
                            numPlayer2_wuditime += float.Parse(currentweaponnum);
                        }
                        if (player == 2)
                        {
                            numPlayer3_wuditime += float.Parse(currentweaponnum);
                        }
                    }
                    else if (currentweaponstr[0] == Uimanager._instance.text_SkinNrmal[4].text)
                    {
                        if (player == 0)
                        {
                            numPlayer1_skillRecoverSpeed += float.Parse(currentweaponnum);
                        }
                        if (player == 1)
                        {
                            numPlayer2_skillRecoverSpeed += float.Parse(currentweaponnum);
                        }
                        if (player == 2)
                        {
                            numPlayer3_skillRecoverSpeed += float.Parse(currentweaponnum);
                        }
                    }
                    else if (currentweaponstr[0] == Uimanager._instance.text_SkinSkill[0].text)
                    {
                        // Skill bonuses apply only to the role that owns that skill.
                        if (player == 0)
                        {
                            numPlayer1_bairenskill += float.Parse(currentweaponnum);
                        }
                    }
                    else if (currentweaponstr[0] == Uimanager._instance.text_SkinSkill[1].text)
                    {
                        if (player == 1)
                        {
                            numPlayer2_daokuangskill += float.Parse(currentweaponnum);
                        }
                    }
                    else if (currentweaponstr[0] == Uimanager._instance.text_SkinSkill[2].text && player == 2)
                    {
                        numPlayer3_xuejiskill += float.Parse(currentweaponnum);
                    }
                }
            }
        }
    }

    //boss狩猎完成
    public static void BossShouLieComplte()
    {
        // OnWinBoss sets a new deadline only if no cooldown is running. The deadline is saved
        // again here either way, together with the hunted flag.
        OnWinBoss();
        isBossShoulie = true;
        PlayerPrefs.SetString("isBosstime", isBosstime.ToString());
        PlayerPrefs.SetInt("isBossShoulie", 1);
    }

    //盯着boss搜迷数据
    public static void InitBossData()
    {
        // The float fallback is computed even when the string key exists. With neither key
        // present, it yields "0" and so a time of 0.
        isBosstime = Convert.ToInt64(PlayerPrefs.GetString("isBosstime", ((long)PlayerPrefs.GetFloat("isBosstime")).ToString()));//旧存档为float
        bossModeIndex = PlayerPrefs.GetInt("bossModeIndex");
        // The flags are stored as ints, and only 1 counts as true.
        if (PlayerPrefs.GetInt("isBossShoulie") == 1)
        {
            isBossShoulie = true;
        }
        else
        {
            isBossShoulie = false;
        }
        if (PlayerPrefs.GetInt("isBossStart") == 1)
        {
            isBossStart = true;
        }
        else
        {
            isBossStart = false;
        }
    }
	/// <summary>
	/// Onapplicationpause the specified pauseStatus.
	/// </summary>
	/// <param name="pauseStatus">If set to <c>true</c> pause status.</param>
    void OnApplicationPause(bool pauseStatus)
    {
        // Going to the background uploads netGameTime once; isPause blocks a second upload if
        // pause is reported twice. Every other call, including a resume, resets netGameTime to 0,
        // so each upload covers the seconds since the last resume.
        if (pauseStatus && isPause == false)
        {
            isPause = true;
            // The upload runs on this instance, so destroying it during the request stops the
            // coroutine.
            StartCoroutine(UpUserTime());
            Debug.Log("切到后台 时间： " + netGameTime + " ID " + SystemInfo.deviceUniqueIdentifier);

        }
        else
        {
            netGameTime = 0;
            Debug.Log("切到前台");
            isPause = false;
        }
    }
	/// <summary>
	/// Shared by all instances, so only one upload starts per trip to the background.
	/// </summary>
	public static bool isPause = false;
    /// <summary>
    /// Writes every skin's four stat strings as JSON arrays, with null slots written as JSON null
    /// so LoadHuanHuaValue restores them as null.
    /// </summary>
    public static void SaveHuanHuaValue()
    {
        PlayerPrefs.SetString("list_baiRen_WuMian1", JsonMapper.ToJson(list_baiRen_WuMian1));
        PlayerPrefs.SetString("list_baiRen_BaiQi2", JsonMapper.ToJson(list_baiRen_BaiQi2));
        PlayerPrefs.SetString("list_baiRen_ZiLong", JsonMapper.ToJson(list_baiRen_ZiLong));
        PlayerPrefs.SetString("list_baiRen_GuiRen", JsonMapper.ToJson(list_baiRen_GuiRen));
        PlayerPrefs.SetString("list_baiRen_ShenCha", JsonMapper.ToJson(list_baiRen_ShenCha));
        PlayerPrefs.SetString("list_daoKuang_TuFu1", JsonMapper.ToJson(list_daoKuang_TuFu1));
        PlayerPrefs.SetString("list_daoKuang_SiShen2", JsonMapper.ToJson(list_daoKuang_SiShen2));
        PlayerPrefs.SetString("list_daoKuang_XuChu", JsonMapper.ToJson(list_daoKuang_XuChu));
        PlayerPrefs.SetString("list_daoKuang_GuiWu", JsonMapper.ToJson(list_daoKuang_GuiWu));
        PlayerPrefs.SetString("list_daoKuang_YuLei", JsonMapper.ToJson(list_daoKuang_YuLei));
        PlayerPrefs.SetString("list_xueJi_BaiLing1", JsonMapper.ToJson(list_xueJi_BaiLing1));
        PlayerPrefs.SetString("list_xueJi_HeiGuaFu2", JsonMapper.ToJson(list_xueJi_HeiGuaFu2));
        PlayerPrefs.SetString("list_xueJi_WeiZhi", JsonMapper.ToJson(list_xueJi_WeiZhi));
        PlayerPrefs.SetString("list_xueji_GuiJi", JsonMapper.ToJson(list_xueji_GuiJi));
        PlayerPrefs.SetString("list_xueji_ChuXi", JsonMapper.ToJson(list_xueji_ChuXi));
    }

    public static void LoadHuanHuaValue()
    {
        // Restores saved lists and then repairs them in a fixed order. First, ZiLong, XuChu and
        // WeiZhi get main attributes if ZiLong's slot 2 is empty. Next, six skins are reset if
        // ChuXi's slot 2 is empty. Short WuMian arrays then force six lists back to empty arrays,
        // and finally a full reset runs. Uimanager must already exist, because the default labels
        // come from its texts.
        if (PlayerPrefs.GetString("list_baiRen_WuMian1", string.Empty) != string.Empty)
        {
            list_baiRen_WuMian1 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_WuMian1"));
        }
        if (PlayerPrefs.GetString("list_baiRen_BaiQi2", string.Empty) != string.Empty)
        {
            list_baiRen_BaiQi2 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_BaiQi2"));
        }
        if (PlayerPrefs.GetString("list_baiRen_ZiLong", string.Empty) != string.Empty)
        {
            list_baiRen_ZiLong = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_ZiLong"));
        }
        if (PlayerPrefs.GetString("list_baiRen_GuiRen", string.Empty) != string.Empty)
        {
            list_baiRen_GuiRen = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_GuiRen"));
        }
        if (PlayerPrefs.GetString("list_baiRen_ShenCha", string.Empty) != string.Empty)
        {
            list_baiRen_ShenCha = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_baiRen_ShenCha"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_TuFu1", string.Empty) != string.Empty)
        {
            list_daoKuang_TuFu1 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_TuFu1"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_SiShen2", string.Empty) != string.Empty)
        {
            list_daoKuang_SiShen2 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_SiShen2"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_XuChu", string.Empty) != string.Empty)
        {
            list_daoKuang_XuChu = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_XuChu"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_GuiWu", string.Empty) != string.Empty)
        {
            list_daoKuang_GuiWu = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_GuiWu"));
        }
        if (PlayerPrefs.GetString("list_daoKuang_YuLei", string.Empty) != string.Empty)
        {
            list_daoKuang_YuLei = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_daoKuang_YuLei"));
        }
        if (PlayerPrefs.GetString("list_xueJi_BaiLing1", string.Empty) != string.Empty)
        {
            list_xueJi_BaiLing1 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueJi_BaiLing1"));
        }
        if (PlayerPrefs.GetString("list_xueJi_HeiGuaFu2", string.Empty) != string.Empty)
        {
            list_xueJi_HeiGuaFu2 = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueJi_HeiGuaFu2"));
        }
        if (PlayerPrefs.GetString("list_xueJi_WeiZhi", string.Empty) != string.Empty)
        {
            list_xueJi_WeiZhi = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueJi_WeiZhi"));
        }
        if (PlayerPrefs.GetString("list_xueji_GuiJi", string.Empty) != string.Empty)
        {
            list_xueji_GuiJi = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueji_GuiJi"));
        }
        if (PlayerPrefs.GetString("list_xueji_ChuXi", string.Empty) != string.Empty)
        {
            list_xueji_ChuXi = JsonMapper.ToObject<string[]>(PlayerPrefs.GetString("list_xueji_ChuXi"));
        }
        // Only three skins get main attributes here, and their rolled slots 0 and 1 are kept.
        if (list_baiRen_ZiLong[2] == null || list_baiRen_ZiLong[2] == string.Empty)
        {
            list_baiRen_ZiLong[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.2f;
            list_baiRen_ZiLong[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
            list_daoKuang_XuChu[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.2f;
            list_daoKuang_XuChu[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
            list_xueJi_WeiZhi[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.2f;
            list_xueJi_WeiZhi[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        }
        // This step discards the rolled slots 0 and 1 of the six skins it sets, and saves at once.
        if (list_xueji_ChuXi[2] == null || list_xueji_ChuXi[2] == string.Empty)
        {
            list_baiRen_GuiRen[0] = null;
            list_baiRen_GuiRen[1] = null;
            list_baiRen_GuiRen[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.5f;
            list_baiRen_GuiRen[3] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
            list_daoKuang_GuiWu[0] = null;
            list_daoKuang_GuiWu[1] = null;
            list_daoKuang_GuiWu[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.5f;
            list_daoKuang_GuiWu[3] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
            list_xueji_GuiJi[0] = null;
            list_xueji_GuiJi[1] = null;
            list_xueji_GuiJi[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
            list_xueji_GuiJi[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;
            list_baiRen_ShenCha[0] = null;
            list_baiRen_ShenCha[1] = null;
            list_baiRen_ShenCha[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
            list_baiRen_ShenCha[3] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.5f;
            list_daoKuang_YuLei[0] = null;
            list_daoKuang_YuLei[1] = null;
            list_daoKuang_YuLei[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
            list_daoKuang_YuLei[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;
            list_xueji_ChuXi[0] = null;
            list_xueji_ChuXi[1] = null;
            list_xueji_ChuXi[2] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.5f;
            list_xueji_ChuXi[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;
            SaveHuanHuaValue();
        }
        // The reallocated arrays are all null, which makes the next check's slot 2 test true and
        // triggers the full reset.
        if (list_baiRen_WuMian1.Length < 4)
        {
            list_baiRen_WuMian1 = new string[4];
            list_baiRen_BaiQi2 = new string[4];
            list_daoKuang_TuFu1 = new string[4];
            list_daoKuang_SiShen2 = new string[4];
            list_xueJi_BaiLing1 = new string[4];
            list_xueJi_HeiGuaFu2 = new string[4];
        }
        // The full reset runs whenever WuMian's slot 2 is empty, or once when the CuoWuBanBen2
        // marker reads "4.0". The marker is then overwritten, so the marker case does not repeat.
        if (list_baiRen_WuMian1[2] == null || list_baiRen_WuMian1[2] == string.Empty || PlayerPrefs.GetString("CuoWuBanBen2", string.Empty) == "4.0")
        {
            InitHuaHuaZhuShuXIng();
            PlayerPrefs.SetString("CuoWuBanBen2", "4.1");//修改幻化主属性错误的bug
            SaveHuanHuaValue();
            Debug.Log("重置幻化属性！！！！");
        }
    }

    public static void InitHuaHuaZhuShuXIng()
    {
        // Clears both rolled slots of all fifteen skins and sets their two main attributes.
        // GuiRen, GuiWu, GuiJi, ShenCha, YuLei and ChuXi get 1.5, and the other nine get 1.2.
        // Callers must call SaveHuanHuaValue afterwards for the result to persist.
        list_baiRen_WuMian1[0] = null;
        list_baiRen_WuMian1[1] = null;
        list_baiRen_WuMian1[2] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.2f;
        list_baiRen_WuMian1[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_baiRen_BaiQi2[0] = null;
        list_baiRen_BaiQi2[1] = null;
        list_baiRen_BaiQi2[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.2f;
        list_baiRen_BaiQi2[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_baiRen_ZiLong[0] = null;
        list_baiRen_ZiLong[1] = null;
        list_baiRen_ZiLong[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.2f;
        list_baiRen_ZiLong[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_baiRen_GuiRen[0] = null;
        list_baiRen_GuiRen[1] = null;
        list_baiRen_GuiRen[2] = Uimanager._instance.text_SkinSkill[0].text + "x" + 1.5f;
        list_baiRen_GuiRen[3] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
        list_daoKuang_TuFu1[0] = null;
        list_daoKuang_TuFu1[1] = null;
        list_daoKuang_TuFu1[2] = Uimanager._instance.text_SkinSkill[1].text + "x" + 1.2f;
        list_daoKuang_TuFu1[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_daoKuang_SiShen2[0] = null;
        list_daoKuang_SiShen2[1] = null;
        list_daoKuang_SiShen2[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.2f;
        list_daoKuang_SiShen2[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_daoKuang_XuChu[0] = null;
        list_daoKuang_XuChu[1] = null;
        list_daoKuang_XuChu[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.2f;
        list_daoKuang_XuChu[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_daoKuang_GuiWu[0] = null;
        list_daoKuang_GuiWu[1] = null;
        list_daoKuang_GuiWu[2] = Uimanager._instance.text_SkinNrmal[3].text + "x" + 1.5f;
        list_daoKuang_GuiWu[3] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
        list_xueJi_BaiLing1[0] = null;
        list_xueJi_BaiLing1[1] = null;
        list_xueJi_BaiLing1[2] = Uimanager._instance.text_SkinSkill[2].text + "x" + 1.2f;
        list_xueJi_BaiLing1[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_xueJi_HeiGuaFu2[0] = null;
        list_xueJi_HeiGuaFu2[1] = null;
        list_xueJi_HeiGuaFu2[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.2f;
        list_xueJi_HeiGuaFu2[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_xueJi_WeiZhi[0] = null;
        list_xueJi_WeiZhi[1] = null;
        list_xueJi_WeiZhi[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.2f;
        list_xueJi_WeiZhi[3] = Uimanager._instance.text_SkinNrmal[0].text + "x" + 1.2f;
        list_xueji_GuiJi[0] = null;
        list_xueji_GuiJi[1] = null;
        list_xueji_GuiJi[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
        list_xueji_GuiJi[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;
        list_baiRen_ShenCha[0] = null;
        list_baiRen_ShenCha[1] = null;
        list_baiRen_ShenCha[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
        list_baiRen_ShenCha[3] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.5f;
        list_daoKuang_YuLei[0] = null;
        list_daoKuang_YuLei[1] = null;
        list_daoKuang_YuLei[2] = Uimanager._instance.text_SkinNrmal[1].text + "x" + 1.5f;
        list_daoKuang_YuLei[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;
        list_xueji_ChuXi[0] = null;
        list_xueji_ChuXi[1] = null;
        list_xueji_ChuXi[2] = Uimanager._instance.text_SkinNrmal[4].text + "x" + 1.5f;
        list_xueji_ChuXi[3] = Uimanager._instance.text_SkinNrmal[2].text + "x" + 1.5f;
    }

    public static string RandHuanHua()
    {
        // Performs the same roll as OnHuanHuaButtonDown without applying it, always at value 1.2.
        // If no role flag is set and the skill outcome is drawn, the result is just "x1.2".
        string currentskins = string.Empty;
        int randIndex = UnityEngine.Random.Range(0, Uimanager._instance.text_SkinNrmal.Length + 1);
        float currentSkinValue = 1.2f;//当前玩家幻化的参数值
        if (randIndex == Uimanager._instance.text_SkinNrmal.Length)
        {
            if (bairenistrue)
            {
                currentskins = Uimanager._instance.text_SkinSkill[0].text;
            }
            else if (daokuangistrue)
            {
                currentskins = Uimanager._instance.text_SkinSkill[1].text;
            }
            else if (xuejiistrue)
            {
                currentskins = Uimanager._instance.text_SkinSkill[2].text;
            }
        }
        else
        {
            currentskins = Uimanager._instance.text_SkinNrmal[randIndex].text;
        }
        return currentskins + "x" + currentSkinValue;//当前玩家幻化的属性
    }

    public static void ClearCurrentSkin()
    {
        // Clears every selection flag in place without saving, so the caller must set and persist
        // a new selection.
        for (int i = 0; i < CurrentSkin.Length; i++)
        {
            CurrentSkin[i] = false;
        }
    }

    public static void SetWeapon(MyWeapon weapon) {
        // currentWeapon keeps the weapon object itself, while the fields below store capped copies
        // of its stats.
        currentWeapon = weapon;
        weaponAtk = weapon.WeaponAtk;
        weaponCrit = (float)weapon.WeaponCrit;
        weaponCritAtk = (float)weapon.WeaponCritAtk;
        weaponComboAtk = (float)weapon.WeaponComboAtk;
        weapon100Atk = (float)weapon.Weapon100Atk;
        weapon1000Atk = (float)weapon.Weapon1000Atk;
        // The caps are upper bounds only; for example, a crit of 0.45 is stored as 0.3. There is
        // no lower bound.
        if (weaponAtk > 300) {
            weaponAtk = 300;
        }

        if (weaponCrit > 0.3f) {
            weaponCrit = 0.3f;
        }

        if (weaponCritAtk > 2f) {
            weaponCritAtk = 2f;
        }
        
        if (weaponComboAtk >1.5f) {
            weaponComboAtk = 1.5f;
        }

        if (weapon100Atk > 20f) {
            weapon100Atk = 20f;
        }

        if (weapon1000Atk > 200f) {
            weapon1000Atk = 200f;
        }
    }

    public static string CreatWeapon(int role, int[] hunhuo) {
        // Ranks hunhuo with getAscendingIndex and returns the label for the position that holds
        // rank 1, which is the smallest value. For example, {1, 2, 500, 300, 200, 600} ranks as
        // {1, 2, 5, 4, 3, 6}, so position 0 gives CreatWeaponContent(1). If the smallest value is
        // tied, no position gets rank 1 and the result is empty.
        string wuqi = string.Empty;
        int[] KindSort = getAscendingIndex(hunhuo);

        for (int i = 0; i < KindSort.Length; i++)
        {
            for (int j = 0; j < KindSort.Length; j++)
            {
                if (KindSort[i] == 1)
                {
                    wuqi = CreatWeaponContent(i + 1);
                }
            }
        }

        return wuqi;
    }

    private static string CreatWeaponContent (int num) {
        // Maps 1 to 6 to six fixed stat names; any other number gives an empty string.
        if (num == 1) {
            return "最大生命值";
        }else if (num == 2) {
            return "生命回复速度";
        }else if (num == 3) {
            return "穿梭数量";
        }else if (num == 4) {
            return "无敌时间";
        }else if (num == 5) {
            return "元精恢复速度";
        }else if (num == 6) {
            return "白刃闪耀";
        }else {
            return string.Empty;
        }
    }

    private static int[] getAscendingIndex(int[] array)
    {

        // Each output is the number of elements less than or equal to that element, which is its
        // 1-based rank with ties sharing the highest rank. For example, {5, 3, 3} gives {3, 2, 2}.
        // It makes n² comparisons, and an empty array gives an empty result.
        int[] newArr = new int[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            int count = 0;
            for (int j = 0; j < array.Length; j++)
            {
                if (array[j] <= array[i])
                    count++;
            }
            newArr[i] = count;
        }
        return newArr;
    }
    /// <summary>
    /// Collected flags for the 12 characters returned by GetNewYearFont(int), indexed the same way.
    /// Saved under "mNewYearFontArrary" and loaded in Start.
    /// </summary>
    public static bool[] mNewYearFontArrary = new bool[12];//当前角色出现福字的数组
    /// <summary>
    /// Writes each role's stats to the log, which Awake has silenced.
    /// </summary>
    public static void debugmyvalue()
    {
        Debug.Log("Player1*************************************");
        Debug.Log(numPlayer1_MaxlifeValue + "Maxlifevalue");
        Debug.Log(numPlayer1_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(numPlayer1_wuditime + "wuditime");
        Debug.Log(numPlayer1_crossnumber + "crossnumber");
        Debug.Log(numPlayer1_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(numPlayer1_bairenskill + "bairenskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");

        Debug.Log("Player2*************************************");
        Debug.Log(numPlayer2_MaxlifeValue + "Maxlifevalue");
        Debug.Log(numPlayer2_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(numPlayer2_wuditime + "wuditime");
        Debug.Log(numPlayer2_crossnumber + "crossnumber");
        Debug.Log(numPlayer2_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(numPlayer2_daokuangskill + "daokuangskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");

        Debug.Log("Player3*************************************");
        Debug.Log(numPlayer3_MaxlifeValue + "Maxlifevalue");
        Debug.Log(numPlayer3_lifeRecoverSpeed + "liferecoverspeed");
        Debug.Log(numPlayer3_wuditime + "wuditime");
        Debug.Log(numPlayer3_crossnumber + "crossnumber");
        Debug.Log(numPlayer1_skillRecoverSpeed + "skillRecoverSpeed");
        Debug.Log(numPlayer3_xuejiskill + "xuejiskill");
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
    }

    #region 对ios充值结果进行验证

    public static void IosCheakPay(string Purchase)
    {
        // Sends the purchase data and device id through NetWorkManager using the pay_c and
        // payResult2 pair. self supplies the MonoBehaviour, so some GameSetting instance must have
        // run Awake first.
        MyNetWork<GameSetting> net = NetWorkManager.Instance.GetNetInstance<GameSetting>();
        Dictionary<string, object> data = NetWorkManager.Instance.GetData("pay_c", "payResult2");
        data.TryAdd("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        data.TryAdd("purseData", Purchase);

        // The callback is empty, so the reply changes no state here.
        net.Request(self, data, (e, result) =>
        {

        });
    }
    #endregion

    public static IEnumerator UserStatus(string des) {
        

        yield return null;
       
    }

    #region 上传当前时间
    public static IEnumerator UpUserTime()
    {
        // The channel id comes from DSDKManager while it is in use, and otherwise from the other
        // channel SDK.
        string ChannelId = string.Empty;
        if (DSDKManager.isUsing)
        {
            ChannelId = DSDKManager.Instance.ChannelId;
        }
        else
        {
            ChannelId = anysdk.AnySDK.getInstance().getChannelId();
        }
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        data.Add("channelId", ChannelId);
        // The form is built before the first yield, so the value sent is netGameTime at the moment
        // of pausing, before any resume resets it.
        data.Add("gameTime", netGameTime.ToString());
        foreach (var item in data)
        {
            form.AddField(item.Key, item.Value);
        }
        // Awaits the post. A request error is not reported, and both branches just yield once
        // more.
        WWW www = new WWW("http://game-server.example:82/index.php/ajaxgateway/index/user_c/updateGameTime", form);
        yield return www;
        if (www.error != null)
        {
            yield return null;
        }
        yield return null;
    }
    #endregion

    #region 上传视频观看状态
    public static IEnumerator OnWatchAd(string type)
    {
        // Same form post as UpUserTime, with the ad name in place of the game time.
        string ChannelId = string.Empty;
        if (DSDKManager.isUsing)
        {
            ChannelId = DSDKManager.Instance.ChannelId;
        }
        else
        {
            ChannelId = anysdk.AnySDK.getInstance().getChannelId();
        }
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        data.Add("channelId", ChannelId);
        data.Add("adName", type); 
        foreach (var item in data)
        {
            form.AddField(item.Key, item.Value);
        }
        WWW www = new WWW("http://game-server.example:82/index.php/ajaxgateway/index/user_c/updateADInfo", form);
        yield return www;
        if (www.error != null)
        {
            yield return null;
        }
        yield return null;
    }
    #endregion

    #region 玩家绑定
    public static IEnumerator OnUserBind(string user_account, string user_password)
    {
        // Posts the device id, account and password. A transport error is shown in mBindTip and
        // ends the coroutine. Otherwise, a JSON reply with no "message" key counts as success, and
        // a reply with one shows that message.
        string ChannelId = string.Empty;
        if (DSDKManager.isUsing)
        {
            ChannelId = DSDKManager.Instance.ChannelId;
        }
        else
        {
            ChannelId = anysdk.AnySDK.getInstance().getChannelId();
        }
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("simDeviceKey", UnityEngine.SystemInfo.deviceUniqueIdentifier);
        data.Add("account", user_account);
        data.Add("password", user_password);
        foreach (var item in data)
        {
            form.AddField(item.Key, item.Value);
        }
        WWW www = new WWW("https://game-server.example:82/index.php/ajaxgateway/index/user_c/bindUserAccount", form);
        yield return www;
        if (www.error != null)
        {
            Uimanager._instance.mBindTip.text = www.error;
            yield break;
        }
        yield return null;
        // The reply must be a JSON object for the key check below to succeed.
        LitJson.JsonData dats = LitJson.JsonMapper.ToObject(www.text);
        bool hasMessage = ((IDictionary)dats).Contains("message");
        if (!hasMessage)
        {
            Uimanager._instance.mBindTip.text = "绑定成功！！";
        }
        else
        {
            Uimanager._instance.mBindTip.text = dats["message"].ToString() + "请重新输入";
        }
    }
    #endregion
    #region 玩家登录
    public static IEnumerator GetUserInfo()
    {
        // Looks up the account for this device id. With no "message" key, the first child page of
        // mBindPage is shown. With a message, the second child page opens and the message appears
        // in mBindTip.
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        foreach (var item in data)
        {
            form.AddField(item.Key, item.Value);
        }
        WWW www = new WWW("http://game-server.example:82/index.php/ajaxgateway/index/user_c/getUserSystemInfo", form);
        yield return www;
        if (www.error != null)
        {
            Uimanager._instance.Tip(www.error);
            yield break;
        }
        yield return null;
        LitJson.JsonData dats = LitJson.JsonMapper.ToObject(www.text);
        bool hasMessage = ((IDictionary)dats).Contains("message");
        if (!hasMessage)
        {
            Uimanager._instance.mBindPage.SetActive(true);
            Uimanager._instance.mBindPage.transform.GetChild(0).gameObject.SetActive(true);
            Uimanager._instance.mBindPage.transform.GetChild(1).gameObject.SetActive(false);
            Uimanager._instance.mBindPage.GetComponent<UiMenu>().enabled = true;
            Uimanager._instance.KeZhanPage.SetActive(false);
            // Reads the user name through a fixed nested path; the JSON indexer throws if any
            // level of that path is missing.
            Debug.Log("进入星河客栈！！name =" + dats["result"]["hmyxUserInfoChange"]["result"]["userInfoChange"]["userName"].ToString());
        }
        else
        {
            Uimanager._instance.mBindPage.SetActive(true);
            Uimanager._instance.mBindPage.transform.GetChild(0).gameObject.SetActive(false);
            Uimanager._instance.mBindPage.transform.GetChild(1).gameObject.SetActive(true);
            Uimanager._instance.mBindPage.GetComponent<UiMenu>().enabled = true;
            Uimanager._instance.mBindTip.text = dats["message"].ToString() + "请重新输入";
            Debug.Log("未完成注册");
        }
    }
    #endregion

    //通过登录获取出来福字
    public static string GetNewYearFont()
    {
        // Picks one uncollected index at random, marks it, saves the array and returns that
        // index's character. Call only while JudgeNewYearWordFull returns false: with every flag
        // set the list is empty, Range(0, 0) returns 0, and indexing the empty list throws.
        List<int> mRemainFont = new List<int>();
        for (int i = 0; i < mNewYearFontArrary.Length; i++)
        {
            if (!mNewYearFontArrary[i])
            {
                mRemainFont.Add(i);
            }
        }
        // Range(0, Count) excludes Count, so every remaining index is equally likely.
        int mRandomIndex = UnityEngine.Random.Range(0, mRemainFont.Count);
        mNewYearFontArrary[mRemainFont[mRandomIndex]] = true;
        for (int i = 0; i < mRemainFont.Count; i++)
        {
            Debug.Log("mRemainFont+" + i + " " + mRemainFont[i]);
        }
        for (int i = 0; i < mNewYearFontArrary.Length; i++)
        {
            Debug.Log("mNewYearFontArrary+" + i + " " + mNewYearFontArrary[i]);
        }
			// Saved at once, so a collected character survives a restart.
			PlayerPrefs.SetString("mNewYearFontArrary",JsonMapper.ToJson(mNewYearFontArrary));

        return GetNewYearFont(mRemainFont[mRandomIndex]);
    }

    public static bool JudgeNewYearWordFull()
    {
        for (int i = 0; i < mNewYearFontArrary.Length; i++)
        {
            if (!mNewYearFontArrary[i])
            {
                return false;
            }
        }
        return true;
    }

    public static string GetNewYearFont(int index)
    {
        // Fixed mapping of indices 0 to 11 to one character each; any other index gives an empty
        // string.
        switch (index)
        {
            case 0:
                return "新";
            case 1:
                return "年";
            case 2:
                return "快";
            case 3:
                return "乐";
            case 4:
                return "吉";
            case 5:
                return "祥";
            case 6:
                return "如";
            case 7:
                return "意";
            case 8:
                return "福";
            case 9:
                return "寿";
            case 10:
                return "安";
            case 11:
                return "康";
            default:
                return string.Empty;
        }
    }
}
