/*
 * Runs the main menu scene as one MonoBehaviour that other scripts reach through the static
 * _instance, and routes nearly every menu button, ranking request, difficulty choice and progress
 * display through GameSetting statics and PlayerPrefs keys. Start loads saved settings through
 * GameSetting, restores the level slider and role panels, and Update then re-polls toggles,
 * clicks, the Android Escape key and the slider's level-up thresholds every frame. The ranking
 * coroutines POST a form to the rank server, parse the LitJson reply and fill or grow rows under a
 * container. Any button listed in myBtns disables the other buttons when clicked, so each close
 * handler must call RecoverBtn or the menu stays locked. Scene changes play the transition
 * animation and load the target scene after a fixed delay.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

using UnityEngine.SceneManagement;

using System.Text;

using UnityEngine.UI;

using LitJson;

using System;

using DG.Tweening;

using UnityEngine.Events;

using anysdk;

using I2.Loc;
using Hmsdk.Inspector;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Runtime.CompilerServices;


public class Uimanager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake. Many instance methods below write through _instance rather than this, and
    /// the two are the same object only once Awake has run; if a second Uimanager wakes, it
    /// replaces the reference for every caller.
    /// </summary>
    public static Uimanager _instance;
    [Header("New Year")]
    [Label("新年解封皮肤UI")]
    public GameObject mNewSkinInitLife;

    [Label("新年倒计时文字")]
    public Text mNewYearDay;

    [Label("魂火不足用语")]
    public Text mFyHunHuoBuZu;
    [Label("免费boss翻译")]
    public Text mFyFreeBoss;

    [Label("非免费boss翻译")]
    public Text mFyUpdateBoss;

    [Label("新年礼包Panle")]
    public GameObject NewYearPanel;

    [Label("新年活动按钮")]
    public GameObject mNewYearButton;
    [Space(10)]
    [Label("多语言的资源")]
    public LanguageSource mLanguageSource;
    [Space(10)]
    [Header("BOSS模式")]
    [Label("快速刷boss用语")]
    public Text mKuaiSUShuaBoss;
    [Label("模式等级翻译")]
    public Text[] mNanDuText;
    /// <summary>
    /// Countdown created by AdTimer through TimerManager. It is null whenever no countdown is
    /// running: its OnEnd callback sets it back to null, and OnDestroy kills it if it is still
    /// live.
    /// </summary>
    Timer timer;
    /// <summary>
    /// Set to true by AdRewardSuccess and cleared when the 15-second ad timer ends. While it is
    /// true, OnWatchAdButtonDown returns without showing another ad.
    /// </summary>
    bool mAdIsPlay = false;
    public Text mAdTimerText;

    public Text mJieFenSuiPianNum_Text;

    public GameObject mNewYearYanHua;
    [Label("解封按钮弹出界面")]
    public GameObject playerDesMenuUi;
    [Label("新年解封皮肤字体UI上的4个字")]
    public Vector3[] mNewWordPosArrary;
    [Label("新年解封皮肤UI")]
    public GameObject mNewYearFontUi;
    public GameObject newYearText;

    public Animator mGetAwardAnimator;

    [Header("公告Panel")]
    public GameObject GongGao;
    public GameObject GongGao_msg;
    public Text GongGao_Title;

    public GameObject kezhanButton;
    public GameObject mClickParticle;

    [Label("绑定账户Panel")]
    public GameObject mBindPage;
    public InputField mAccount;
    public InputField mPassword;
    public Text mBindTip;

    [Label("看广告获取魂火锁屏")]
    public GameObject adLoad;

    [Label("看广告成功提示")]
    public GameObject TipMenu;

    /// <summary>
    /// Source texts that ClosedScreenSwitch copies into jiaChengText: wujiachengFanYi when
    /// ScreenEffectT is on, jiachengFanYi when it is off.
    /// </summary>
    public Text jiachengFanYi,wujiachengFanYi;

    [Label("客栈页面")]
    public GameObject KeZhanPage;

    [Label("iap界面单次")]
    public GameObject iap_page01;

    [Label("iap界面连续")]
    public GameObject iap_page02;

    [Label("魂火数量文本")]
    public Text hunhuoNum_NormalText;

    [Label("选择模式提示翻译")]
    public GameObject DiffcultyAnim;

    [Label("粒子")]
    public GameObject light;

    [Label("选择模式提示翻译")]
    public GameObject bottomSelection;

    [Label("镜像货币按钮管理")]
    public GameObject ipa_notRecover;

    [Label("幸连用户名")]
    public InputField xuelianinput_username;

    public Text hour;

    public Text minute;

    public Text baoliu;

    public Text bubaoliu;

    public Text jiefeng;

    public Text huanhua;

    /// <summary>
    /// Awake registers every button in this array with OnBtnClick, so a click on any of them
    /// disables all the others until RecoverBtn re-enables the whole set.
    /// </summary>
    [SerializeField]
    public Button[] myBtns;

    [SerializeField]
    public GameObject liLianDangban;

    [SerializeField]
    public GameObject GameDangBan;

    /// <summary>
    /// Board key such as 断崖 or 雨夜. JudgeUserAndOpenRankXueLian stores it so that OnCreatUserXueLian
    /// can still choose the right board after the player has typed a name.
    /// </summary>
    private string xueLianType;

    public GameObject WeaponMenu;
    public GameObject CreatUserMenuXueLian;
    public GameObject RankMenuXueLian;
    public GameObject paihangmemuXueLian;
    public Text mypaihangnumXueLian;
    public Text rankTitleXueLian_Text;
    public Text maxScore_FanYi;
    public GameObject xueLianConten;
    public GameObject xueLianMemu;
    public Text jiXianRank;
    public Text jiSuRank;
    public GameObject giftButton;
    public GameObject ModeDangban;
    public Text rankTitle_Text;
    public GameObject helpForMode;
    public Text testTip_text;
    public GameObject bossDangBan;


    /// <summary>
    /// Two-step state for the boss tip. After a purchase fails for lack of hunhuonum, the next
    /// press of the same button only closes the tip and clears this flag, and it does not retry the
    /// purchase.
    /// </summary>
    private bool ishunhuobuzu;
    public Text meiYouZuGouPiFuSuiPian_text;
    public GameObject[] nanDuZheDang_button;
    public Text[] hunjingbuzufangyi;



    public Text bestlevel_text;
    public Text level_fanti_text;


    /// <summary>
    /// Index order matters. Entries 0 to 4 match the branches of OnSelectTogole and the PlayerPrefs
    /// keys xiaren, zhongren, shangren, jiaocheng and 100s that InitNanDuToggle reads back.
    /// </summary>
    public Toggle[] nanDuTogoole;
    /// <summary>
    /// Entry 0 colours the label of the toggle that is on, and entry 1 colours the labels of all
    /// toggles that are off.
    /// </summary>
    public Color[] nanDuXuanZhongColor;

    [Header("[帮助Menu]")]
    public GameObject helpMenu;
    public Text helpMenuText;
    [SerializeField]
    public Text[] helpText;



    /// <summary>
    /// Each numeric value indexes helpText, so the inspector order of helpText must follow these
    /// values or the help methods show the wrong text.
    /// </summary>
    public enum help
    {
        装备符文 = 0,
        绘制符文 = 1,
        排行榜奖励 = 2,
        解封皮肤 = 3,
        狩猎模式 = 4,
        关卡模式 = 5,
        历练模式 = 6,
        召御兵器 = 7,
    }


    public GameObject uiMenu;
    public GameObject[] boss_Tu;
    public GameObject bossTip;
    public Text boss_Time_Text;
    public Text boss_Name_Text;



    public ParticleSystem huanHua_texiao;
    public Text suiPian_Num_Text;

    public GameObject skinJieSuoDangBan;
    [Label("PlayMenu界面")]
    public GameObject playModleMenu;

    [Header("[封包界面]")]
    public Text skinZhuShuXing01;
    public Text skinZhuShuXing02;
    public Toggle baoliu1Toggle;
    public Toggle baoliu2Toggle;
    public GameObject skinValue;
    public Text[] text_SkinNrmal;
    public Text[] text_SkinSkill;
    public Button button_nextSkin;
    public Button button_lastSkin;
    public Button button_UpgradeSkin;

    [Space(10)]
    public Text[] playerSkinTitle;
    public Text[] playerSkinTalent;
    public Avatar[] avatarRole;
    public GameObject[] skinRole;
    public Avatar[] avatarRoleBaiRen;
    public Avatar[] avatarRoleDaoKuang;
    public Avatar[] avatarRoleXueJi;
    public GameObject[] skinRoleBaiRen;//0-7
    public GameObject[] skinRoleDaoKuang;//8-15
    public GameObject[] skinRoleXueJi;//16-23
    public Animator[] animatorRole;



    [HideInInspector]
    public  string userName;
    public string maxscore_occupation;



    public GameObject mySound;

    public GameObject paihangmemu;//排行模块

    public GameObject paihangpre;

    public GameObject iospaihangMenu;

    public Text mypaihangnum;

    public Text showTiptext;

    public Text debug;

    public InputField input_username;

    /// <summary>
    /// Holds only the rows that the rank coroutines instantiate. ClearRank destroys exactly these,
    /// so rows that were already children of the rank containers in the scene are never removed and
    /// are simply refilled.
    /// </summary>
    public List<GameObject> paihanglist = new List<GameObject>();

    public Animator gamememu;

    public Animator levelmemu;

    public bool test;

    public Text nowscore;

    public Text maxscore;

    public Text showhandnesstext;

    public GameObject pingjiamemu;

    #region 佛手竖屏版

    public Text level_blood, level_cross, level_bosskill, level_wuditime;
    public Text money_dao, money_blood, money_cross, money_bosskill, money_wuditime;
    static int num_level_blood = 1;
    static int num_money_blood = 1599;
    static int num_level_cross = 1;
    static int num_money_cross = 1599;
    static int num_level_bosskill = 1;
    static int num_money_bosskill = 1599;
    static int num_level_wuditime = 1;
    static int num_money_wuditime = 1599;

    #endregion

    public GameObject gb_levelmemu;


    public Toggle BgmmusicT;

    public Toggle ScreenEffectT;
    public Text jiaChengText;

    public Toggle soundeffectT;

    public Dropdown myhandednessD;

    /// <summary>
    /// Handedness sets both fields to 1 when fanzhuanT is on and to 0 when it is off, so the two
    /// always hold the same value after that call.
    /// </summary>
    public static int myhandedness, buttonChange;

    public Text lefttext;

    public Text righttext;


    public Toggle fanzhuanT;

    public Dropdown qualityDrop;

    public Text coin_text;
    /// <summary>
    /// 游戏设置用。
    /// </summary>
    public static bool musicistrue = true;
    /// <summary>
    /// Inverted against its toggle: SoundEffectSwitch sets this to false when soundeffectT is on.
    /// The same inversion applies to musicistrue and BgmmusicT.
    /// </summary>
    public static bool soundeffect = true;

    /// <summary>
    /// Zero-based level index saved under PlayerPrefs "hunjinlevel". The level shown in
    /// hunjingleveltext is this value plus one; for example, index 2 is shown as 3.
    /// </summary>
    public int hunjinglevel;

    #region 切换备用角色

    public Color selectColor;

    public Color unselectColor;

    #endregion

    #region 操作界面

    public GameObject logo;

    public GameObject logo1;

    public GameObject memu;

    public GameObject player;

    public GameObject shopMemu;

    public GameObject SettingMemu;

    public GameObject AboutMemu;

    public GameObject playerchoose;

    public GameObject tipPanel;

    public Button playerchoosebtn;

    #endregion

    #region "排行榜UI"

    public GameObject RankMenu;

    public GameObject CreatUserMenu;

    public GameObject RedeemCodePanel;

    #endregion

    #region 商店界面
    public Text pay1500, pay3999, pay9999, pay14999, pay50000;

    public GameObject RewardMemu;
    [Header("广告进入位置")]
    public string ADscence;


    #endregion




    public GameObject fuwenDefeatMemu;

    public GameObject qiehuanchangjin;

    /// <summary>
    /// Set only by the parameterless loadScene and by loadBossScene, both with allowSceneActivation
    /// false. isqiehuanchangjin later releases it. loadScene(int) never sets it, so on that path
    /// the field stays null and no activation happens here.
    /// </summary>
    private  AsyncOperation async = null;

    /// <summary>
    /// Once it is set to true, Update calls isqiehuanchangjin every frame until this scene unloads.
    /// </summary>
    private bool ischangjinqiehuan;

    public Text[] qualitytext;

    public GameObject ShopMemu;

    /// <summary>
    /// Counts Escape key releases on Android. It is reset only when it reaches 2, so the second
    /// release quits no matter how long after the first it comes.
    /// </summary>
    private int quit_num;

    private static bool isfristonpengame;

    #region 人物与符文动画

    public Animator player1choseAnim, player2choseAnim, player3choseAnim;

    public GameObject playerMemu, fuwenMemu, makeFuwenMemu;

    public Image playerbuttonimage, fuwenbuttonimage, makefuwenbuttonimage, weaponButtonImage;
    

    public Text tianfuname;

    public Text playerdes;

    public Text playertitle;

    public Animator playermemuanimator;

    public Text[] playertianfu;
    public Text[] playerjianjie;

    public Text[] playertitleshuzu;


    //解锁
    public GameObject daokuangsuo, xuejisuo, weijisuodangmemu;

    #endregion

    #region "英魂系统"

    //解锁界面
    public Slider hunjingSlider;

    public GameObject hunjing;

    /// <summary>
    /// Holds the tween started by addhunjingvalue. cheakleijinum kills it before it resets the
    /// slider, so that tween cannot push the value past the new level's start.
    /// </summary>
    private Tweener hunjingtw;

    /// <summary>
    /// Raised by mSetHunJingMax, mSetHunJingMax2 and cheakleijinum as levels are reached. Nothing
    /// in this class ever sets them back to false.
    /// </summary>
    public static bool ishunjing01, ishunjing02, ishunjing03, ishunjing04, ishunjing05, ishunjing06, ishunjing07, ishunjing08, ishunjing09, ishunjing10;

    public Text hunjingleveltext;

    /// <summary>
    /// Cumulative score at which the current level begins, such as 20000 for level 3.
    /// addhunjingvalue subtracts it from the cumulative score to get the slider's progress within
    /// the level.
    /// </summary>
    private int cruuenthunjinnum;

    #endregion

    #region 英魂系统

    public Text fuwentext, fuwentext2;

    public static GameObject selectfuwen;

    #endregion

    #region 背景颜色

    /// <summary>
    /// Indexes 0, 1 and 2 give the camera background colour that _OnBackButtondown uses for bairen,
    /// daokuang and xueji.
    /// </summary>
    public Color[] backgroundcolor;

    #endregion

    #region 人物

    public GameObject bairenmemu, daokuangmemu, xuejimemu;

    #endregion

    #region 符文条

    public GameObject fuwentiao;

    #endregion

    #region 人物排子

    public ParticleSystem[] shandian;//闪电

    /// <summary>
    /// Six effect objects. The selected role switches on a fixed pattern of them: bairen uses 0, 4
    /// and 5; daokuang uses 1, 3 and 5; xueji uses 2, 3 and 4.
    /// </summary>
    public GameObject[] paizitexiao;//排子发光

    public GameObject bairenfuwen, daokuangfuwen, xuejifuwen;

    #endregion

    #region 成就系统

    public Animator achievementmemu;//动画管理器

    public GameObject achievementpanel;//成就Panel

    public Text textcompletetask, textcompleteshowtasknum;

    public Text honortext, honortexthome;

    public Text gametimestr;

    public GameObject daokuangjiesuo, xuejijiesuo;

    #endregion

    public Text iaphunhuonum;

    public GameObject iapLoadingmemu;

    public Text debugText;

    #region anysdk

    public GameObject gameExitGo;

    /// <summary>
    /// Applies only when SDKManager.subChannelId equals one specific channel string. It registers
    /// UserExternalCall with AnySDKUser by method name and shows the debug text and the exit button
    /// for that channel.
    /// </summary>
    void SetAnySDKUserCall()
    {

        if (SDKManager.subChannelId == "OPPO")
        {
            AnySDKUser.getInstance().setListener(this, "UserExternalCall");
            debugText.gameObject.SetActive(true);
            gameExitGo.SetActive(true);
        }

    }

    /// <summary>
    /// Checks exit and logout separately. When both are supported it calls both, in that order, and
    /// debugText ends up showing "logout".
    /// </summary>
    public void OnGameExit()
    {
        debugText.text = "OnGameExit";
        if (AnySDKUser.getInstance().isFunctionSupported("exit"))
        {
            debugText.text = "exit";
            AnySDKUser.getInstance().callFuncWithParam("exit", null);
        }
        if (AnySDKUser.getInstance().isFunctionSupported("logout"))
        {
            debugText.text = "logout";
            AnySDKUser.getInstance().callFuncWithParam("logout", null);
        }
    }

    /// <summary>
    /// Not referenced in this class. Its values match the "type" fields that ScoreUpdate ("-1") and
    /// ScoreUpdateTianTi ("1") send.
    /// </summary>
    public enum RankType
    {
        normal = -1,
        S100 = 1,
    }

    /// <summary>
    /// Receives the AnySDK user callback string. The dictionary indexer throws if the code or msg
    /// key is missing, and Convert.ToInt32 throws if code is not numeric. Only the raw message
    /// reaches the screen.
    /// </summary>
    void UserExternalCall(string msg)
    {
        Debug.Log("UserExternalCall(" + msg + ")");
        Dictionary<string, string> dict = AnySDKUtil.stringToDictionary(msg);
        int code = System.Convert.ToInt32(dict["code"]);
        string tip = dict["msg"];
        debugText.text = msg;
    }

    #endregion

    #region 背景音乐

    public AudioSource au_huode, au_ZyBgm, au_OnClick, au_anniu, au_chaijiefuwen, au_anzhuangfuwen, au_huodegaojifuwen;

    #endregion

    #region 符文

    public AudioSource au_AnZhuXiShou, au_ChaiJieBinQi;

    #endregion

    #region 兵器界面

    public AudioSource au_GetBinQi, au_QueRenChaiJieTanChuang;

    public AudioSource[] au_XiDaoBinQi;

    public AudioSource au_XuanZeBinQiPanel, au_DianJiBinQI;

    #endregion

    /// <summary>
    /// Releases the pending async scene only after the transition state has played past 80 percent
    /// of its length. Both the time check and the state-name check are needed, because another
    /// state can also report a high normalizedTime.
    /// </summary>
    public void isqiehuanchangjin()
    {
        if (qiehuanchangjin.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.8)
        {
            if (qiehuanchangjin.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("qiehuanchangjin"))
            {
                if (async != null) async.allowSceneActivation = true;//开始按钮按时间加载（loadScene(3)）时没有async
            }
        }
    }

    #region "排行榜"

    /// <summary>
    /// Submits a score to one of the per-role boards of the XueLian mode and shows the top list.
    /// The name, occupation, board type and score come from the caller; the statistics come from
    /// PlayerPrefs keys with the XueLian suffix.
    /// </summary>
    public IEnumerator ScoreUpdateXueLian(string name, string ranktype, int score, string rankName)
    {
        rankTitleXueLian_Text.text = rankName;
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("userName", userName);
        data.Add("score", score.ToString());
        // Sends the device identifier together with the chosen name, so the server can tie scores
        // from this device to the name it submits.
        data.Add("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        data.Add("occupation", name);
        data.Add("type", ranktype);
        data.Add("reliveTimes", PlayerPrefs.GetInt("onceFuhuoNumXueLian").ToString());
        data.Add("useTime", PlayerPrefs.GetFloat("onceGameTimeXueLian").ToString());
        data.Add("onceAtNum", PlayerPrefs.GetInt("onceAtNumXueLian").ToString());
        data.Add("onceJuNum", PlayerPrefs.GetInt("onceJuNumXueLian").ToString());
        data.Add("version", DSDKManager.Version);
        // The keys go into the dictionary exactly once, because Dictionary.Add throws on a
        // duplicate key and that would end the coroutine before any request is sent.
        foreach (KeyValuePair<string, string> post_arg in data)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        // A WWW built with a WWWForm sends a POST to the rank gateway.
        WWW www = new WWW("http://rank.example:82/renxin/index.php/ajaxgateway/index/user_c/getRankList", form);


        // Suspends the coroutine until the response arrives or fails. A transport error appears in
        // showTiptext, and the method ends without touching any rows.
        yield return www;
        if (www.error != null)
        {
            showTiptext.text = www.error;
            yield break;
        }
        // JsonMapper.ToObject throws on text that is not JSON, which ends the coroutine with an
        // exception and leaves the UI unchanged.
        JsonData dats = JsonMapper.ToObject(www.text);
        // JsonData implements IDictionary, so Contains tests whether the top-level object has the
        // key. A "message" key marks a rejected request, and the success path is taken only when
        // it is absent.
        bool isNo = ((IDictionary)dats).Contains("message");

        if (!isNo)
        {
            if (!((IDictionary)dats).Contains("result"))
            {
                showTiptext.text = "出现未知错误";
                yield return null;
                yield break;
            }
            // The name is stored only after the server has accepted it, so the next Start reads
            // back a name that is already registered.
            PlayerPrefs.SetString("username", userName);
            CloseCreatUserMenuXueLian();
            // Reads result.rankListChange.rankList and deserializes it into user entries that
            // carry userName, score and occupation.
            List<user> rankListChange = JsonMapper.ToObject<List<user>>(dats["result"]["rankListChange"]["rankList"].ToJson());

            int rankCount = rankListChange.Count;

            int rowCount = paihangmemuXueLian.transform.childCount;

            // The container only ever grows. Example: with 3 existing rows and 10 entries, 7 rows
            // are added; with 12 existing rows and 10 entries, nothing is added.
            if (rankListChange.Count > paihangmemuXueLian.transform.childCount)
            {
                for (int i = 0; i < rankCount - rowCount; i++)
                {
                    GameObject go = Instantiate(paihangpre, paihangmemuXueLian.transform);
                    go.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

                    go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                    paihanglist.Add(go);
                    // Here i counts only the newly created rows. With 2 rows already present, the
                    // 3rd, 4th and 5th rows become red, yellow and magenta.
                    if (i == 0)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.red;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.red;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.red;
                    }
                    if (i == 1)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                    }
                    if (i == 2)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.magenta;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.magenta;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.magenta;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.magenta;
                    }
                }
            }

            // Every child row is filled from rankListChange by position, so the list must have at
            // least as many entries as the container has children, or the index throws.
            for (int i = 0; i < paihangmemuXueLian.transform.childCount; i++)
            {


                paihangmemuXueLian.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1) + "";
                paihangmemuXueLian.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = rankListChange[i].userName + "";
                paihangmemuXueLian.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = rankListChange[i].score + "";
                paihangmemuXueLian.transform.GetChild(i).GetChild(3).GetComponent<Text>().text = rankListChange[i].occupation + "";
            }

            // myRankInfo.rankNum is the player's own position, shown apart from the top list.
            JsonData myRankInfo = JsonMapper.ToObject<JsonData>(dats["result"]["rankListChange"]["myRankInfo"].ToJson());

            mypaihangnumXueLian.text = myRankInfo["rankNum"] + "";
        }
        else
        {
            // Shows the server's message followed by a prompt to enter a name again. For codes
            // Shields and User_Name_In the name is cleared and the name-entry menu replaces the
            // rank menu.
            showTiptext.text = dats["message"] + "请重新输入";
            if (dats["code"].ToString() == "Shields" || dats["code"].ToString() == "User_Name_In")
            {
                userName = string.Empty;
                RankMenuXueLian.SetActive(false);
                OpenCreatUserMenuXueLian();
            }
        }
    }

    /// <summary>
    /// Same request and parse flow as ScoreUpdateXueLian, for the main board: type "-1", score from
    /// GameSetting.maxscore, occupation from "maxscoreoc" with 白刃 as the default when that key is
    /// unset.
    /// </summary>
    public IEnumerator ScoreUpdate()
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("userName", userName);
        data.Add("score", GameSetting.maxscore + "");
        data.Add("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        data.Add("occupation", PlayerPrefs.GetString("maxscoreoc", "白刃"));
        data.Add("reliveTimes", PlayerPrefs.GetInt("onceFuhuoNum") + "");
        data.Add("useTime", PlayerPrefs.GetFloat("onceGameTime") + "");
        data.Add("onceAtNum", PlayerPrefs.GetInt("onceAtNum") + "");
        data.Add("onceJuNum", PlayerPrefs.GetInt("onceJuNum") + "");
        data.Add("type", "-1");
        data.Add("version", DSDKManager.Version);
        foreach (KeyValuePair<string, string> post_arg in data)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
      
        WWW www = new WWW("http://rank.example:82/renxin/index.php/ajaxgateway/index/user_c/getRankList", form);
        yield return www;
        if (www.error != null)
        {
            showTiptext.text = www.error;
            yield break;
        }
        JsonData dats = JsonMapper.ToObject(www.text);
       
        bool isNo = ((IDictionary)dats).Contains("message");
        if (!isNo)
        {
            if (!((IDictionary)dats).Contains("result"))
            {
                showTiptext.text = "出现未知错误";
                yield return null;
                yield break;
            }
            PlayerPrefs.SetString("username", userName);
            CloseCreatUserMenu();
            List<user> rankListChange = JsonMapper.ToObject<List<user>>(dats["result"]["rankListChange"]["rankList"].ToJson());

            Debug.Log(rankListChange.Count + "paihang " + paihangmemu.transform.childCount + "paihangmemu.transform.childCount");

            int rankCount = rankListChange.Count;

            int rowCount = paihangmemu.transform.childCount;

            if (rankListChange.Count > paihangmemu.transform.childCount)
            {
                for (int i = 0; i < rankCount - rowCount; i++)
                {
                    GameObject go = Instantiate(paihangpre, paihangmemu.transform);
                    go.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

                    go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                    paihanglist.Add(go);
                    // Uses rowCount + i, the row's position in the whole container. With rowCount
                    // 0 the first three new rows get the colours; with rowCount 5 no new row is
                    // coloured.
                    if (rowCount + i == 0)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.red;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.red;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.red;
                    }
                    if (rowCount + i == 1)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                    }
                    if (rowCount + i == 2)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.magenta;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.magenta;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.magenta;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.magenta;
                    }
                }
            }

            for (int i = 0; i < paihangmemu.transform.childCount; i++)
            {


                paihangmemu.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1) + "";
                paihangmemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = rankListChange[i].userName + "";
                paihangmemu.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = rankListChange[i].score + "";
                paihangmemu.transform.GetChild(i).GetChild(3).GetComponent<Text>().text = rankListChange[i].occupation + "";
            }

            JsonData myRankInfo = JsonMapper.ToObject<JsonData>(dats["result"]["rankListChange"]["myRankInfo"].ToJson());

            mypaihangnum.text = myRankInfo["rankNum"] + "";
        }
        else
        {
            showTiptext.text = dats["message"] + "请重新输入";
            if (dats["code"].ToString() == "Shields" || dats["code"].ToString() == "User_Name_In")
            {
                userName = string.Empty;
                RankMenu.SetActive(false);
                OpenCreatUserMenu();
            }
        }
    }
    /// <summary>
    /// Type "1" board: it sends timeModMaxScore, the occupation under "timeModMaxScorec" and
    /// statistics from keys with the 100s suffix. It fills the same paihangmemu container as
    /// ScoreUpdate, so callers run ClearRank first.
    /// </summary>
    public IEnumerator ScoreUpdateTianTi()
    {
        WWWForm form = new WWWForm();
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("userName", userName);
        data.Add("score", GameSetting.timeModMaxScore + "");
        data.Add("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        data.Add("occupation", PlayerPrefs.GetString("timeModMaxScorec", "白刃"));
        data.Add("reliveTimes", PlayerPrefs.GetInt("onceFuhuoNum100s") + "");
        data.Add("useTime", PlayerPrefs.GetFloat("onceGameTime100s") + "");
        data.Add("onceAtNum", PlayerPrefs.GetInt("onceAtNum100s") + "");
        data.Add("onceJuNum", PlayerPrefs.GetInt("onceJuNum100s") + "");
        data.Add("type", "1");
        data.Add("version", DSDKManager.Version);
        foreach (KeyValuePair<string, string> post_arg in data)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
       
        WWW www = new WWW("http://rank.example:82/renxin/index.php/ajaxgateway/index/user_c/getRankList", form);
        yield return www;
       
        if (www.error != null)
        {
            showTiptext.text = www.error;
            yield break;
        }
        JsonData dats = JsonMapper.ToObject(www.text);
       
        bool isNo = ((IDictionary)dats).Contains("message");
        if (!isNo)
        {
            if (!((IDictionary)dats).Contains("result"))
            {
                showTiptext.text = "出现未知错误";
                yield return null;
                yield break;
            }
            PlayerPrefs.SetString("username", userName);
           
            CloseCreatUserMenu();
         
            List<user> rankListChange = JsonMapper.ToObject<List<user>>(dats["result"]["rankListChange"]["rankList"].ToJson());

            Debug.Log(rankListChange.Count + "paihang " + paihangmemu.transform.childCount + "paihangmemu.transform.childCount");

            int rankCount = rankListChange.Count;

            int rowCount = paihangmemu.transform.childCount;

            if (rankListChange.Count > paihangmemu.transform.childCount)
            {
                for (int i = 0; i < rankCount - rowCount; i++)
                {
                    GameObject go = Instantiate(paihangpre, paihangmemu.transform);
                    go.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);

                    go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                    paihanglist.Add(go);
                    if (i == 0)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.red;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.red;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.red;
                    }
                    if (i == 1)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.yellow;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.yellow;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                    }
                    if (i == 2)
                    {
                        go.transform.GetChild(0).GetComponent<Text>().color = Color.magenta;
                        go.transform.GetChild(1).GetComponent<Text>().color = Color.magenta;
                        go.transform.GetChild(2).GetComponent<Text>().color = Color.magenta;

                        go.transform.GetChild(3).GetComponent<Text>().color = Color.magenta;
                    }
                }
            }

            for (int i = 0; i < paihangmemu.transform.childCount; i++)
            {


                paihangmemu.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1) + "";
                paihangmemu.transform.GetChild(i).GetChild(1).GetComponent<Text>().text = rankListChange[i].userName + "";
                paihangmemu.transform.GetChild(i).GetChild(2).GetComponent<Text>().text = rankListChange[i].score + "";
                paihangmemu.transform.GetChild(i).GetChild(3).GetComponent<Text>().text = rankListChange[i].occupation + "";
            }

            JsonData myRankInfo = JsonMapper.ToObject<JsonData>(dats["result"]["rankListChange"]["myRankInfo"].ToJson());

            mypaihangnum.text = myRankInfo["rankNum"] + "";
         
        }
        else
        {
            showTiptext.text = dats["message"] + "请重新输入";
            if (dats["code"].ToString() == "Shields" || dats["code"].ToString() == "User_Name_In")
            {
                userName = string.Empty;
                RankMenu.SetActive(false);
                OpenCreatUserMenu();
            }
        }
    }

    /// <summary>
    /// Sets the title from jiXianRank and requests the type "-1" board through ScoreUpdate.
    /// </summary>
    public void OnTianTiRankButtonDown()
    {
        rankTitle_Text.text = jiXianRank.text;
        ClearRank();
        StartCoroutine(ScoreUpdate());
    }

    /// <summary>
    /// Sets the title from jiSuRank and requests the type "1" board through ScoreUpdateTianTi.
    /// </summary>
    public void On100sButtonDown()
    {
        rankTitle_Text.text = jiSuRank.text;
        ClearRank();
        StartCoroutine(ScoreUpdateTianTi());
    }

    /// <summary>
    /// When a ClearNativeScore component is present, opening waits on its CheckReset, which
    /// receives _OpenRank as a callback. Without that component the menu opens at once.
    /// </summary>
    public void OpenRank()
    {
        ClearNativeScore c_NativeScore = GetComponent<ClearNativeScore>();

        if (c_NativeScore != null)
        {
            c_NativeScore.CheckReset(_OpenRank);
        }
        else
        {
            _OpenRank();
        }
    }
    /// <summary>
    /// Chooses the board by channel: "ios" opens the native menu, while "anysdk" or "google" use
    /// the server board. On any other channel the title is set and ipa_notRecover is hidden, but no
    /// menu opens.
    /// </summary>
    void _OpenRank()
    {
        ipa_notRecover.SetActive(false);
        rankTitle_Text.text = jiXianRank.text;
        StartCoroutine(GameSetting.UserStatus("打开排行榜面板"));
        if (SDKManager.curChannelId == "ios")
        {
            OpenIosRankMenu();
        }
        else if (SDKManager.curChannelId == "anysdk" || SDKManager.curChannelId == "google")
        {
            JudgeUserAndOpenRank();
        }
    }
    /// <summary>
    /// Shows ipa_notRecover again and calls RecoverBtn, which undoes the button lock that
    /// OnBtnClick applied when the rank menu opened.
    /// </summary>
    public void CloseRank()
    {
        ipa_notRecover.SetActive(true);
        RankMenu.SetActive(false);
        au_anniu.Play();   
        RecoverBtn();       
    }
    public void CloseRankXueLian()
    {
        RankMenuXueLian.SetActive(false);
        xueLianMemu.SetActive(true);
        au_anniu.Play();
        RecoverBtn();
    }

    /// <summary>
    /// With no saved name the player goes to name entry first. Otherwise old rows are cleared and
    /// the panel appears at once while the request is still in flight, so the previous texts stay
    /// visible until the reply arrives.
    /// </summary>
    public void JudgeUserAndOpenRank()
    {
        if (userName == string.Empty)
        {
            OpenCreatUserMenu();
        }
        else
        {
            ClearRank();
            StartCoroutine(ScoreUpdate());//更新玩家分數

            RankMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Maps the board key to the occupation sent, the board type ("2" to "15"), the stored score
    /// and the title. ClearRank runs before the name check. An unmatched key opens the panel but
    /// sends no request.
    /// </summary>
    public void JudgeUserAndOpenRankXueLian(string type)
    {
        xueLianType = type;
        ClearRank();
        if (userName == string.Empty)
        {
            OpenCreatUserMenuXueLian();
        }
        else
        {
            xueLianMemu.SetActive(false);
            RankMenuXueLian.SetActive(true);
            if (xueLianType == "断崖")
            {
                // Casting to int truncates the stored score; for example, 1234.9 is sent as 1234.
                StartCoroutine(ScoreUpdateXueLian("白刃", "2", (int)GameSetting.xueLianBaiRenScore, "断崖排行"));
            }
            if (xueLianType == "雨夜")
            {
                StartCoroutine(ScoreUpdateXueLian("刀狂", "3", (int)GameSetting.xueLianDaoKuangScore, "雨夜排行"));
            }
            if (xueLianType == "雪峰")
            {
                StartCoroutine(ScoreUpdateXueLian("雪姬", "4", (int)GameSetting.xueLianXueJiScore, "雪峰排行"));
            }
            if (xueLianType == "古镇")
            {
                StartCoroutine(ScoreUpdateXueLian("白灵", "5", (int)GameSetting.xueLianBailingScore, "古镇排行"));
            }
            if (xueLianType == "房间")
            {
                StartCoroutine(ScoreUpdateXueLian("屠夫", "6", (int)GameSetting.xueLianTuFuScore, "房间排行"));
            }
            if (xueLianType == "丛林")
            {
                StartCoroutine(ScoreUpdateXueLian("死神", "7", (int)GameSetting.xueLianSiShenScore, "丛林排行"));
            }
            if (xueLianType == "古墓")
            {
                StartCoroutine(ScoreUpdateXueLian("黑寡妇", "8", (int)GameSetting.xueLianHeiGuaFuScore, "古墓排行"));
            }
            if (xueLianType == "崩坏")
            {
                StartCoroutine(ScoreUpdateXueLian("无面", "9", (int)GameSetting.xueLianWuMianScore, "崩坏排行"));
            }
            if (xueLianType == "随机")
            {
                StartCoroutine(ScoreUpdateXueLian("白骑", "10", (int)GameSetting.xueLianBaiQiScore, "随机排行"));
            }
            if (xueLianType == "吊桥")
            {
                StartCoroutine(ScoreUpdateXueLian("子龙", "11", (int)GameSetting.xueLianZiLongScore, "吊桥排行"));
            }
            if (xueLianType == "山道")
            {
                StartCoroutine(ScoreUpdateXueLian("许褚", "12", (int)GameSetting.xueLianXuChuScore, "山道排行"));
            }
            if (xueLianType == "巨峰")
            {
                StartCoroutine(ScoreUpdateXueLian("孙尚香", "13", (int)GameSetting.xueLianSunShangXiangScore, "巨峰排行"));
            }
            if (xueLianType == "神道")
            {
                StartCoroutine(ScoreUpdateXueLian("鬼武", "14", (int)GameSetting.xueLianGuiWuScore, "神道排行"));
            }
            if (xueLianType == "遗迹")
            {
                StartCoroutine(ScoreUpdateXueLian("鬼姬", "15", (int)GameSetting.xueLianGuiJiScore, "遗迹排行"));
            }
        }       
    }

    public void OpenIosRankMenu()
    {
        iospaihangMenu.SetActive(true);
    }
    public void CloseIosRankMenu()
    {
        iospaihangMenu.SetActive(false);
        au_anniu.Play();
        RecoverBtn();
    }


    /// <summary>
    /// Reports maxscore, truncated to a long, to the platform leaderboard before showing its UI.
    /// </summary>
    public void OpenIosRank()
    {
        SDKManager.ReportScore((long)GameSetting.maxscore, LeaderBoardType.Score);
        ShowLeaderboardUI();
    }


    public void OpenCreatUserMenu()
    {
        CreatUserMenu.SetActive(true);
        au_anniu.Play();
    }
    public void OpenCreatUserMenuXueLian()
    {
        xueLianMemu.SetActive(false);
        CreatUserMenuXueLian.SetActive(true);
        au_anniu.Play();
    }

    /// <summary>
    /// Takes the typed name without any local check. ScoreUpdate persists it only if the server
    /// accepts it, and a rejection clears it and reopens name entry.
    /// </summary>
    public void OnCreatUser()
    {
        userName = input_username.text;
        Debug.Log(input_username.text);
        StartCoroutine(ScoreUpdate());
        RankMenu.SetActive(true);
    }
    /// <summary>
    /// Repeats the board mapping of JudgeUserAndOpenRankXueLian and relies on xueLianType from that
    /// earlier call. If the key matches nothing, the panel opens empty.
    /// </summary>
    public void OnCreatUserXueLian()
    {
        userName = xuelianinput_username.text;
        Debug.Log(xuelianinput_username.text);
        RankMenuXueLian.SetActive(true);
        if (xueLianType == "断崖")
        {
            StartCoroutine(ScoreUpdateXueLian("白刃", "2", (int)GameSetting.xueLianBaiRenScore, "断崖排行"));
        }
        if (xueLianType == "雨夜")
        {
            StartCoroutine(ScoreUpdateXueLian("刀狂", "3", (int)GameSetting.xueLianDaoKuangScore, "雨夜排行"));
        }
        if (xueLianType == "雪峰")
        {
            StartCoroutine(ScoreUpdateXueLian("雪姬", "4", (int)GameSetting.xueLianXueJiScore, "雪峰排行"));
        }
        if (xueLianType == "古镇")
        {
            StartCoroutine(ScoreUpdateXueLian("白灵", "5", (int)GameSetting.xueLianBailingScore, "古镇排行"));
        }
        if (xueLianType == "房间")
        {
            StartCoroutine(ScoreUpdateXueLian("屠夫", "6", (int)GameSetting.xueLianTuFuScore, "房间排行"));
        }
        if (xueLianType == "丛林")
        {
            StartCoroutine(ScoreUpdateXueLian("死神", "7", (int)GameSetting.xueLianSiShenScore, "丛林排行"));
        }
        if (xueLianType == "古墓")
        {
            StartCoroutine(ScoreUpdateXueLian("黑寡妇", "8", (int)GameSetting.xueLianHeiGuaFuScore, "古墓排行"));
        }
        if (xueLianType == "崩坏")
        {
            StartCoroutine(ScoreUpdateXueLian("无面", "9", (int)GameSetting.xueLianWuMianScore, "崩坏排行"));
        }
        if (xueLianType == "随机")
        {
            StartCoroutine(ScoreUpdateXueLian("白骑", "10", (int)GameSetting.xueLianBaiQiScore, "随机排行"));
        }
        if (xueLianType == "吊桥")
        {
            StartCoroutine(ScoreUpdateXueLian("子龙", "11", (int)GameSetting.xueLianZiLongScore, "吊桥排行"));
        }
        if (xueLianType == "山道")
        {
            StartCoroutine(ScoreUpdateXueLian("许褚", "12", (int)GameSetting.xueLianXuChuScore, "山道排行"));
        }
        if (xueLianType == "巨峰")
        {
            StartCoroutine(ScoreUpdateXueLian("孙尚香", "13", (int)GameSetting.xueLianSunShangXiangScore, "巨峰排行"));
        }
        if (xueLianType == "神道")
        {
            StartCoroutine(ScoreUpdateXueLian("鬼武", "14", (int)GameSetting.xueLianGuiWuScore, "神道排行"));
        }
        if (xueLianType == "遗迹")
        {
            StartCoroutine(ScoreUpdateXueLian("鬼姬", "15", (int)GameSetting.xueLianGuiJiScore, "遗迹排行"));
        }
    }

    public void CloseCreatUserMenu()
    {
        CreatUserMenu.SetActive(false);
        au_anniu.Play();
        RecoverBtn();
    }
    public void CloseCreatUserMenuXueLian()
    {
        CreatUserMenuXueLian.SetActive(false);
        au_anniu.Play();
        RecoverBtn();
    }

    /// <summary>
    /// Plays "settingmemu" forward from time 0. CloseRedeemCodeMenu uses the same state with speed
    /// -1, starting at time 1.
    /// </summary>
    public void OpenRedeemCodePanel()
    {
        StartCoroutine(GameSetting.UserStatus("打开礼品兑换面板"));
        RedeemCodePanel.SetActive(true);
        RedeemCodePanel.GetComponent<Animator>().SetFloat("speed", 1);
        RedeemCodePanel.GetComponent<Animator>().Play("settingmemu", 0, 0);
        au_anniu.Play();
    }
    public void CloseRedeemCodeMenu()
    {
        RedeemCodePanel.SetActive(false);
        RedeemCodePanel.GetComponent<Animator>().SetFloat("speed", -1);
        RedeemCodePanel.GetComponent<Animator>().Play("settingmemu", 0, 1);
        au_anniu.Play();
        RecoverBtn();
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame. The rank coroutines read childCount only after
    /// waiting on the web request, so by then the destroyed rows are gone from the count.
    /// </summary>
    public void ClearRank()
    {
        foreach (GameObject go in paihanglist)
        {//快速清空列表 
            Destroy(go);
        }
        paihanglist.Clear();
    }
    #endregion

    /// <summary>
    /// Turns off the Unity logger, so later Debug.Log calls print nothing, although their arguments
    /// are still evaluated. It then sets the singleton, wires the button lock and, when ads are
    /// allowed, installs the reward callbacks.
    /// </summary>
    void Awake()
    {
        Debug.unityLogger.logEnabled = false;
        _instance = this;

        UITool.AddBtnsLisener(myBtns, OnBtnClick);

        if (SDKManager.IsCanShowAD())
        {
            MonoSingleton<DSDKManager>.Instance.adLock = adLoad;
            //失败回调
            MonoSingleton<DSDKManager>.Instance.onShowVideoAdFailed = (msg) =>
            {
                // Unity's bool conversion on the object guards against a tip menu that was never
                // assigned or has been destroyed.
                if(TipMenu)
                {
                    TipMenu.SetActive(true);
                }
            };

            MonoSingleton<DSDKManager>.Instance.onVideoAdClose = (adInfo) =>
            {
                if (TipMenu)
                {
                    TipMenu.SetActive(false);
                }
                // Rewards only when the closed ad reports couldReward, so closing an ad early
                // gives nothing.
                if (adInfo.couldReward)
                {
                    AdRewardSuccess();
                }
            };
            TGSDKHandle.SetLockGo(adLoad);
            TGSDKHandle.SetTipMenu(TipMenu);
            // A second reward route: the TGSDKHandle callback runs AdsExternalCall, which also
            // ends in AdRewardSuccess.
            TGSDKHandle.AdRewardSuccessCallback(AdsExternalCall);
        }
        SetSyronixWX();
    }
    /// <summary>
    /// Applies only when the feature is off. It makes "share (1)" and all its graphics fully
    /// transparent and deactivates "share/aboutwe". When the feature is on, nothing changes.
    /// </summary>
    void SetSyronixWX()
    {
        bool isOn = SDKManager.IsCanShowSyronix();
        if (!isOn)
        {
            Transform shareGo = gamememu.transform.Find("share (1)");

            if (shareGo)
            {
                shareGo.GetComponent<Graphic>().color = new Color(0, 0, 0, 0);
                // GetComponentsInChildren also returns shareGo's own Graphic, so the root is
                // cleared a second time, with the same result.
                Graphic[] graphics = shareGo.GetComponentsInChildren<Graphic>();
                for (int i = 0; i < graphics.Length; i++)
                {
                    graphics[i].color = new Color(0, 0, 0, 0);
                }
            }

            Transform aboutweGo = gamememu.transform.Find("share/aboutwe");

            if (aboutweGo)
            {
                aboutweGo.gameObject.SetActive(isOn);
            }
        }
    }

    void SetKeZhanAndLiPing()
    {
    }

    /// <summary>
    /// The GameSetting load calls come first because everything after them reads the values they
    /// restore. Slider setup, role panels and the delayed currency call follow in that order.
    /// </summary>
    void Start()
    {
        GameSetting.GameSettingAwake();
        GameSetting.LoadPlayerSelect();
        GameSetting.LoadHuanHuaValue();
        GameSetting.GameSettingStart();

        if (GameSetting.isNewYear)
        {
            mNewYearYanHua.SetActive(true);
            mNewYearButton.SetActive(true);
            mNewYearDay.text = "剩余" + GameSetting.newYearDay + "天";

            // A PlayerPrefs flag makes the panel open automatically only once. Later launches show
            // just the button.
            if (PlayerPrefs.GetInt("OpenNewYearPanel", 0) == 0)
            {
                OpenNewYearPanel();
                PlayerPrefs.SetInt("OpenNewYearPanel", 1);

            }
        }
        else
        {
            mNewYearYanHua.SetActive(false);
            mNewYearButton.SetActive(false);
        }
        LiPingSwitch(GameSetting.isLiPing);
        // Calls the component without a null check, so Start requires ClearNativeScore on this
        // object; OpenRank handles its absence, but this line does not.
        GetComponent<ClearNativeScore>().CheckReset(null);
        Application.targetFrameRate = 60;//帧输出为60
        GameSetting.width = Screen.currentResolution.width;
        GameSetting.height = Screen.currentResolution.height;
        // Reapplies the current screen resolution in fullscreen mode.
        Screen.SetResolution(GameSetting.width, GameSetting.height, true);//设置分辨率 
      

        RecoverBtn();
        ModeDangban.SetActive(false);
        uiMenu.SetActive(true);
        loadscence._instance.loadFuWen();
        StartCoroutine(myfuwen._instance.LoadFuWen());
        SetAnySDKUserCall();
        hunjinglevel = PlayerPrefs.GetInt("hunjinlevel");
        Debug.Log(hunjinglevel + "hunjinglevel");
        userName = PlayerPrefs.GetString("username", string.Empty);
        hunjing.SetActive(true);
        GameSetting.isXueLianMode = false;
        // Relabels the three quality options with localized texts. The dropdown must have at least
        // three options.
        _instance.qualityDrop.options[0].text = _instance.qualitytext[0].text;
        _instance.qualityDrop.options[1].text = _instance.qualitytext[1].text;
        _instance.qualityDrop.options[2].text = _instance.qualitytext[2].text;

        // The static flag separates the first Start of a session, which derives the level and
        // progress from the cumulative score, from later returns to this scene, which restore the
        // saved level index and keep the stored progress.
        if (!GameSetting.islastleijifenshu)
        {
            Debug.Log(loadscence.myuser.userleijiScore + " loadscence.myuser.userleijiScore");
            mSetHunJingMax(hunjingSlider, loadscence.myuser.userleijiScore);
            inithunjingnum();
            GameSetting.islastleijifenshu = true;
        }
        else
        {
            mSetHunJingMax2(hunjingSlider, hunjinglevel);
        }
        Debug.Log(GameSetting.lastleijifenshu + " GameSetting.lastleijifenshu");
        // The slider starts at the stored progress. One second later addhunjingvalue tweens it to
        // the live progress, so gains from the last run animate upward.
        hunjingSlider.value = GameSetting.lastleijifenshu;
        StartCoroutine(addhunjingvalue());
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin2", 0, 0);

        StartCoroutine(InitPlayerSelect());

        Debug.Log(GameSetting.bairenistrue + "   GameSetting.bairenistrue");

        if (selectfuwen == null)
        {
            fuwentext.text = string.Empty;
            fuwentext2.text = string.Empty;
        }
        // The DOTween sequence delays AddHunHuoByCode by 0.1 s and leaves the rest of Start
        // unaffected.
        DG.Tweening.Sequence s = DOTween.Sequence();
        s.AppendInterval(0.1f).AppendCallback(() =>
        {
            SDKManager.AddHunHuoByCode(); 
        }
        );
        
    }

    void Update()
    {
        //退出程序。
        if (Application.platform==RuntimePlatform.Android&&Input.GetKeyDown(KeyCode.Escape))
        {
            // On Android, Escape goes to the SDK exit flow when DSDKManager is in use. The KeyUp
            // counter at the end of Update handles quitting separately.
            if(DSDKManager.isUsing)
            {
                MonoSingleton<DSDKManager>.Instance.Exit();
            }
        }
        suiPian_Num_Text.text = GameSetting.suiPianNum.ToString();

        // Toggle child 1 is the label. When the toggle is on it shows the bubaoliu text in red;
        // when it is off it shows the baoliu text in green. This is refreshed every frame.
        if (baoliu1Toggle.isOn)
        {
            baoliu1Toggle.transform.GetChild(1).GetComponent<Text>().text = bubaoliu.text;
            baoliu1Toggle.transform.GetChild(1).GetComponent<Text>().color = Color.red;
        }
        else
        {
            baoliu1Toggle.transform.GetChild(1).GetComponent<Text>().text = baoliu.text;
            baoliu1Toggle.transform.GetChild(1).GetComponent<Text>().color = Color.green;

        }
        if (baoliu2Toggle.isOn)
        {
            baoliu2Toggle.transform.GetChild(1).GetComponent<Text>().text = bubaoliu.text;
            baoliu2Toggle.transform.GetChild(1).GetComponent<Text>().color = Color.red;
        }
        else
        {
            baoliu2Toggle.transform.GetChild(1).GetComponent<Text>().text = baoliu.text;
            baoliu2Toggle.transform.GetChild(1).GetComponent<Text>().color = Color.green;

        }
        // The play-time text updates only while the achievement menu is active and its animator
        // flag is true, so the string is not rebuilt while the menu is hidden.
        if (achievementmemu.gameObject.activeInHierarchy == true)
        {
            if (achievementmemu.GetBool("achievementmemu") == true)
            {
                gametimestr.text = GameSetting.GetGameTime();
            }

        }

        if (Input.GetMouseButtonDown(0))
        {
            // A z of 10 places the click effect 10 units in front of the camera when the screen
            // point is converted to world space.
            mClickParticle.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
            mClickParticle.GetComponent<ParticleSystem>().Play();
            //增加点击音效
            au_OnClick.Play();
        }

        hunhuoNum_NormalText.text = GameSetting.hunhuonum.ToString();
        // Runs every frame so that the level rises as soon as the tweened slider reaches the
        // current threshold.
        cheakleijinum();
        if (ischangjinqiehuan == true)
        {
            isqiehuanchangjin();
        }

        if (Application.platform==RuntimePlatform.Android&&Input.GetKeyUp(KeyCode.Escape))
        {
            quit_num++;
            if (quit_num == 2)
            {
                Application.Quit();
                quit_num = 0;
            }
        }

    }

    /// <summary>
    /// Waits 0.1 s, then applies each role flag in turn. If several flags are true, the later
    /// branch overwrites the earlier one, so xueji wins over daokuang and daokuang wins over
    /// bairen.
    /// </summary>
    public IEnumerator InitPlayerSelect()
    {
        yield return new WaitForSeconds(0.1f);
        if (GameSetting.bairenistrue)
        {
            setPlayerjianjie(playertitleshuzu[0].text, playerjianjie[0].text, playertianfu[0].text);
            bairenmemu.SetActive(true);
            bairenfuwen.SetActive(true);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            GameSetting.OnCheakSkin(0, RoleDict.bairen);
        }
        Debug.Log(GameSetting.daokuangistrue + "   GameSetting.daokuangistrue");
        if (GameSetting.daokuangistrue)
        {
            setPlayerjianjie(playertitleshuzu[1].text, playerjianjie[1].text, playertianfu[1].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(true);
            daokuangfuwen.SetActive(true);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            GameSetting.OnCheakSkin(1, RoleDict.daokuang);
        }
        if (GameSetting.xuejiistrue)
        {
            setPlayerjianjie(playertitleshuzu[2].text, playerjianjie[2].text, playertianfu[2].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(true);
            xuejifuwen.SetActive(true);
            GameSetting.OnCheakSkin(2, RoleDict.xueji);
        }
    }

    public void _OnlevelButtondown()
    {
        ipa_notRecover.SetActive(false);
        loadscence._instance.myCheakdingdan();
        au_anniu.Play();
        playerchoose.SetActive(true);
        playerMemu.SetActive(true);
        playerbuttonimage.color = selectColor;
        gamememu.SetBool("playback", true);
        logo1.SetActive(false);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
        // Lock icons by jiesuo_num: 0 locks both roles, 1 locks only xueji, and 2 or -1 locks
        // neither. Any other value leaves the icons as they were.
        if(GameSetting.jiesuo_num == 0 ){
            daokuangsuo.SetActive(true);
            xuejisuo.SetActive(true);
        }
        if (GameSetting.jiesuo_num == 1)
        {
            daokuangsuo.SetActive(false);
            xuejisuo.SetActive(true);
        }
        if (GameSetting.jiesuo_num == 2 || GameSetting.jiesuo_num == -1)
        {
            daokuangsuo.SetActive(false);
            xuejisuo.SetActive(false);
        }
        if (GameSetting.bairenistrue)
        {
            setPlayerjianjie(playertitleshuzu[0].text, playerjianjie[0].text, playertianfu[0].text);
            bairenmemu.SetActive(true);
            bairenfuwen.SetActive(true);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            paizitexiao[0].SetActive(true);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(false);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(true);
            player1choseAnim.SetBool("bairenbtn", true);
            player2choseAnim.SetBool("daokuangbtn", false);
            player3choseAnim.SetBool("xuejibtn", false);
            // The old listeners are removed first so that the next and previous skin buttons call
            // only the selected role's handlers; otherwise every role switch would add another
            // listener.
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnBaiRenChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnBaiRenChangeLastSkin);
            GameSetting.OnCheakSkin(0, RoleDict.bairen);

            OnBaiRenButtonDown();

        }
        if (GameSetting.daokuangistrue)
        {
            // The unlock prompt for daokuang appears only when jiesuo_num is 0.
            if (GameSetting.jiesuo_num == 0)
            {
                daokuangjiesuo.SetActive(true);
                xuejijiesuo.SetActive(false);
            }
            setPlayerjianjie(playertitleshuzu[1].text, playerjianjie[1].text, playertianfu[1].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(true);
            daokuangfuwen.SetActive(true);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(true);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(false);
            paizitexiao[5].SetActive(true);
            player1choseAnim.SetBool("bairenbtn", false);
            player2choseAnim.SetBool("daokuangbtn", true);
            player3choseAnim.SetBool("xuejibtn", false);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnDaoKuangChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnDaoKuangChangeLastSkin);
            GameSetting.OnCheakSkin(1, RoleDict.daokuang);
            OnDaoKuangButtonDown();

        }
        if (GameSetting.xuejiistrue)
        {
            // The prompt for xueji appears while jiesuo_num is 0 or 1, and it hides the daokuang
            // prompt.
            if (GameSetting.jiesuo_num == 0 || GameSetting.jiesuo_num == 1)
            {
                xuejijiesuo.SetActive(true);
                daokuangjiesuo.SetActive(false);
            }
            setPlayerjianjie(playertitleshuzu[2].text, playerjianjie[2].text, playertianfu[2].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(true);
            xuejifuwen.SetActive(true);
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(true);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(false);
            player1choseAnim.SetBool("bairenbtn", false);
            player2choseAnim.SetBool("daokuangbtn", false);
            player3choseAnim.SetBool("xuejibtn", true);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnXueJiChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnXueJiChangeLastSkin);
            GameSetting.OnCheakSkin(2, RoleDict.xueji);
            OnXueJiButtonDown();
        }
        playermemuanimator.Play("playerMemuAnim", 0, -1);
    }

    /// <summary>
    /// Closes every sub-panel and pushes the current rune counts into task checks 17 and 2. It then
    /// refreshes task and honour texts, saves game time and restores the selected role's panel and
    /// background. The else-if chain gives bairen priority when several flags are true.
    /// </summary>
    public void _OnBackButtondown()
    {
        au_anniu.Play();
        ipa_notRecover.SetActive(true);
        playerchoose.SetActive(false);
        playerMemu.SetActive(false);
        fuwenMemu.SetActive(false);
        makeFuwenMemu.SetActive(false);
        WeaponMenu.SetActive(false);
        fuwenbuttonimage.color = unselectColor;
        makefuwenbuttonimage.color = unselectColor;
        weaponButtonImage.color = unselectColor;
        hunjing.SetActive(true);
        if (GameSetting.isNewYear)
        {
            mNewYearButton.SetActive(true);
        }
        gamememu.SetBool("playback", false);
        logo1.SetActive(true);
        shopMemu.SetActive(false);
        fuwentiao.SetActive(false);
        GameSetting.CheakCurrentIntTaskValue2(17, GameSetting.currentFWdestorynum);
        GameSetting.CheakCurrentIntTaskValue2(2, GameSetting.currentFWnum);
        textcompletetask.text = taskManager._instacnce.numtotalcompletetask + "";
        textcompleteshowtasknum.text = taskManager._instacnce.numtotalcompletetask + "";
        honortext.text = taskManager._instacnce.numhonor + "";
        honortexthome.text = taskManager._instacnce.numhonor + "";
        PlayerPrefs.SetFloat("gametime", GameSetting.gametime);

        if (GameSetting.bairenistrue)
        {
            _instance.bairenmemu.SetActive(true);
            _instance.daokuangmemu.SetActive(false);
            _instance.xuejimemu.SetActive(false);
            // Requires a Camera component on this same object.
            _instance.gameObject.GetComponent<Camera>().backgroundColor = _instance.backgroundcolor[0];
            _instance.bairenfuwen.SetActive(true);
            _instance.daokuangfuwen.SetActive(false);
            _instance.xuejifuwen.SetActive(false);
            GameSetting.OnCheakSkin(0, RoleDict.bairen);
        }
        else if (GameSetting.daokuangistrue)
        {
            _instance.bairenmemu.SetActive(false);
            _instance.daokuangmemu.SetActive(true);
            _instance.xuejimemu.SetActive(false);
            _instance.gameObject.GetComponent<Camera>().backgroundColor = _instance.backgroundcolor[1];
            _instance.bairenfuwen.SetActive(false);
            _instance.daokuangfuwen.SetActive(true);
            _instance.xuejifuwen.SetActive(false);
            GameSetting.OnCheakSkin(1, RoleDict.daokuang);
        }
        else if (GameSetting.xuejiistrue)
        {
            _instance.bairenmemu.SetActive(false);
            _instance.daokuangmemu.SetActive(false);
            _instance.xuejimemu.SetActive(true);
            _instance.gameObject.GetComponent<Camera>().backgroundColor = _instance.backgroundcolor[2];
            _instance.bairenfuwen.SetActive(false);
            _instance.daokuangfuwen.SetActive(false);
            _instance.xuejifuwen.SetActive(true);
            GameSetting.OnCheakSkin(2, RoleDict.xueji);
        }
        _instance.weijisuodangmemu.SetActive(false);
        RecoverBtn();
    }

    /// <summary>
    /// Loads scene 3 after the fixed delay and blocks input with ModeDangban. OnSelectTogole
    /// commits the chosen difficulty first, then unused assets are unloaded and a garbage
    /// collection is forced.
    /// </summary>
    public void _OnStartButtondown()
    {
        StartCoroutine(loadScene(3));
        ModeDangban.SetActive(true);
        StartCoroutine(GameSetting.UserStatus("开始游戏"));
        au_anniu.Play();
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0);
        OnSelectTogole();
        ischangjinqiehuan = true;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

  

    /// <summary>
    /// Shows the role panel, then calls _OnlevelButtondown, which already calls the selected role's
    /// GameSetting handler, so the checks below run that handler a second time.
    /// </summary>
    public void OnPlayerButtondown()
    {
        ipa_notRecover.SetActive(false);
        StartCoroutine(GameSetting.UserStatus("打开角色面板"));
        au_anniu.Play();
        playerbuttonimage.color = selectColor;
        fuwenbuttonimage.color = unselectColor;
        makefuwenbuttonimage.color = unselectColor;
        weaponButtonImage.color = unselectColor;
        huanHua_texiao.Stop();
        playerMemu.SetActive(true);
        fuwenMemu.SetActive(false);
        makeFuwenMemu.SetActive(false);
        WeaponMenu.SetActive(false);
        playermemuanimator.Play("playerMemuAnim", 0, -1);
        fuwentiao.SetActive(false);
        mChoosePlayerTeXiao();
        _OnlevelButtondown();

        if (GameSetting.bairenistrue)
        {
            OnBaiRenButtonDown();
        }
        if (GameSetting.daokuangistrue)
        {
            OnDaoKuangButtonDown();
        }
        if (GameSetting.xuejiistrue)
        {
            OnXueJiButtonDown();
        }
    }

    /// <summary>
    /// Shows the rune panel with the same per-role display as _OnlevelButtondown, but without the
    /// lock-icon logic and without calling the role handlers.
    /// </summary>
    public void OnfuwenButtondown()
    {
        _instance.fuwentext.text = string.Empty;
        _instance.fuwentext2.text = string.Empty;
        au_anniu.Play();
        playerbuttonimage.color = unselectColor;
        fuwenbuttonimage.color = selectColor;
        makefuwenbuttonimage.color = unselectColor;
        weaponButtonImage.color = unselectColor;
        playerMemu.SetActive(false);
        fuwenMemu.SetActive(true);
        makeFuwenMemu.SetActive(false);
        fuwentiao.SetActive(true);
        WeaponMenu.SetActive(false);
        mChoosePlayerTeXiao();

        if (GameSetting.bairenistrue)
        {
            setPlayerjianjie(playertitleshuzu[0].text, playerjianjie[0].text, playertianfu[0].text);
            bairenmemu.SetActive(true);
            bairenfuwen.SetActive(true);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            paizitexiao[0].SetActive(true);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(false);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(true);
            player1choseAnim.SetBool("bairenbtn", true);
            player2choseAnim.SetBool("daokuangbtn", false);
            player3choseAnim.SetBool("xuejibtn", false);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnBaiRenChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnBaiRenChangeLastSkin);
            GameSetting.OnCheakSkin(0, RoleDict.bairen);

        }
        if (GameSetting.daokuangistrue)
        {
            if (GameSetting.jiesuo_num == 0)
            {
                daokuangjiesuo.SetActive(true);
                xuejijiesuo.SetActive(false);
            }
            setPlayerjianjie(playertitleshuzu[1].text, playerjianjie[1].text, playertianfu[1].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(true);
            daokuangfuwen.SetActive(true);
            xuejimemu.SetActive(false);
            xuejifuwen.SetActive(false);
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(true);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(false);
            paizitexiao[5].SetActive(true);
            player1choseAnim.SetBool("bairenbtn", false);
            player2choseAnim.SetBool("daokuangbtn", true);
            player3choseAnim.SetBool("xuejibtn", false);
            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnDaoKuangChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnDaoKuangChangeLastSkin);
            GameSetting.OnCheakSkin(1, RoleDict.daokuang);
        }
        if (GameSetting.xuejiistrue)
        {
            if (GameSetting.jiesuo_num == 0 || GameSetting.jiesuo_num == 1)
            {
                xuejijiesuo.SetActive(true);
                daokuangjiesuo.SetActive(false);
            }
            setPlayerjianjie(playertitleshuzu[2].text, playerjianjie[2].text, playertianfu[2].text);
            bairenmemu.SetActive(false);
            bairenfuwen.SetActive(false);
            daokuangmemu.SetActive(false);
            daokuangfuwen.SetActive(false);
            xuejimemu.SetActive(true);
            xuejifuwen.SetActive(true);
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(true);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(false);
            player1choseAnim.SetBool("bairenbtn", false);
            player2choseAnim.SetBool("daokuangbtn", false);
            player3choseAnim.SetBool("xuejibtn", true);

            _instance.button_nextSkin.onClick.RemoveAllListeners();
            _instance.button_lastSkin.onClick.RemoveAllListeners();
            _instance.button_nextSkin.onClick.AddListener(GameSetting.OnXueJiChangeNextSkin);
            _instance.button_lastSkin.onClick.AddListener(GameSetting.OnXueJiChangeLastSkin);
            GameSetting.OnCheakSkin(2, RoleDict.xueji);
        }
    }

    /// <summary>
    /// Copies hunhuonum into both displays and into loadscence.myuser. fuwenMemu is switched on and
    /// then off again, so it ends up inactive. The last entry of showfuwen, if any, is selected and
    /// its description and colour are shown.
    /// </summary>
    public void OnMakefuwenButtondown()
    {
        StartCoroutine(GameSetting.UserStatus("打开制作符文面板"));
        myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
        _instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
        au_anniu.Play();
        playerbuttonimage.color = unselectColor;
        fuwenbuttonimage.color = unselectColor;
        makefuwenbuttonimage.color = selectColor;
        weaponButtonImage.color = unselectColor;
        paizitexiao[0].SetActive(false);
        paizitexiao[1].SetActive(false);
        paizitexiao[2].SetActive(false);
        paizitexiao[3].SetActive(false);
        paizitexiao[4].SetActive(false);
        paizitexiao[5].SetActive(false);
        playerMemu.SetActive(false);
        fuwenMemu.SetActive(true);
        makeFuwenMemu.SetActive(true);
        WeaponMenu.SetActive(false);
        fuwentiao.SetActive(true);
        fuwenMemu.SetActive(false);
        if (myfuwen._instance.showfuwen.Count > 0)
        {
            myfuwen._instance.showfuwen[myfuwen._instance.showfuwen.Count - 1].GetComponent<Button>().Select();
            fuwentext.text = myfuwen._instance.showfuwen[myfuwen._instance.showfuwen.Count - 1].GetComponent<fuwenbtn>().des;
            fuwentext.color = myfuwen._instance.ShowFuWenColor(myfuwen._instance.showfuwen[myfuwen._instance.showfuwen.Count - 1].GetComponent<fuwenbtn>().colorstr);
        }
    }

    public void OnWeaponButtondown()
    {
        au_anniu.Play();
        playerbuttonimage.color = unselectColor;
        fuwenbuttonimage.color = unselectColor;
        makefuwenbuttonimage.color = unselectColor;
        weaponButtonImage.color = selectColor;
        playerMemu.SetActive(false);
        fuwenMemu.SetActive(false);
        makeFuwenMemu.SetActive(false);
        fuwentiao.SetActive(false);
        WeaponMenu.SetActive(true);
        mChoosePlayerTeXiao();

    }

    /// <summary>
    /// Missing PlayerPrefs keys read as 0, so on a first run all four toggles start off and quality
    /// falls back to 1. The switch methods then write those values back into PlayerPrefs and apply
    /// them.
    /// </summary>
    public void loadgame()
    {
        nowscore.text = PlayerPrefs.GetInt("nowscore") + "";

        maxscore.text = "" + ((int)GameSetting.maxscore);

        textcompletetask.text = taskManager._instacnce.numtotalcompletetask + "";
        textcompleteshowtasknum.text = taskManager._instacnce.numtotalcompletetask + "";
        honortext.text = taskManager._instacnce.numhonor + "";
        honortexthome.text = taskManager._instacnce.numhonor + "";

        if (PlayerPrefs.GetInt("handness") == 0)
        {

            fanzhuanT.isOn = false;

        }
        else
        {//左手
            fanzhuanT.isOn = true;


        }
        if (PlayerPrefs.GetInt("musicistrue") == 0)
        {

            BgmmusicT.isOn = false;

        }
        else
        {
            BgmmusicT.isOn = true;

        }
        if (PlayerPrefs.GetInt("soundeffect") == 0)
        {

            soundeffectT.isOn = false;

        }
        else
        {
            soundeffectT.isOn = true;

        }


        if (PlayerPrefs.GetInt("ClosedScreenEffect") == 0)
        {

            ScreenEffectT.isOn = false;
        }
        else
        {
            ScreenEffectT.isOn = true;
        }



        SetQualityDrop(PlayerPrefs.GetInt("quality", 1));//默认为1
        BGMMusicSwitch();
        SoundEffectSwitch();
        Handedness();

        ClosedScreenSwitch();

    }

    /// <summary>
    /// Loads the next build index in the background but holds activation until isqiehuanchangjin
    /// releases it.
    /// </summary>
    IEnumerator loadScene()
    {

        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(
            SceneManager.GetActiveScene().buildIndex + 1);
        async.allowSceneActivation = false;

        yield return async;

    }

    /// <summary>
    /// Waits a fixed 0.95 s, then loads the scene synchronously.
    /// </summary>
    IEnumerator loadScene(int Scence)
    {
        yield return new WaitForSeconds(0.95f);
        SceneManager.LoadScene(Scence);
    }

    IEnumerator loadBossScene(int scence)
    {
        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scence);
        async.allowSceneActivation = false;
        yield return async;

    }


    public void OpenShop()
    {
        StartCoroutine(GameSetting.UserStatus("打开商店面板"));
        au_anniu.Play();
        // In the ZhaoYu view only that page is hidden. CloseShop shows playerchoose in every case
        // and restores the page only when the ZhaoYu view is active.
        if (!MyWeaponGM._instance.isZhaoYuMenu)
        {
            playerchoose.SetActive(false);
        }
        else
        {
            MyWeaponGM._instance.weaponuiManager.ZhaoYuPage.SetActive(false);
        }
        shopMemu.SetActive(true);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
    }
    public void CloseShop()
    {

        au_anniu.Play();
        shopMemu.SetActive(false);
        playerchoose.SetActive(true);
        if (MyWeaponGM._instance.isZhaoYuMenu)
        {
            MyWeaponGM._instance.weaponuiManager.ZhaoYuPage.SetActive(true);
        }

    }

    #region 设置界面功能

    /// <summary>
    /// Resets only the fristopengame key and leaves every other saved value as it is.
    /// </summary>
    public void ResetAllData()
    {
        PlayerPrefs.SetInt("fristopengame", 0);

    }

    public void CloseSettingMemu()
    {
        au_anniu.Play();
        SettingMemu.GetComponent<Animator>().SetFloat("speed", -1);
        SettingMemu.GetComponent<Animator>().Play("settingmemu", 0, 1);
        hunjing.SetActive(true);
        if (GameSetting.isNewYear)
        {
            mNewYearButton.SetActive(true);
        }
        RecoverBtn();
    }
    public void OpenSettingMemu()
    {
        au_anniu.Play();
        SettingMemu.SetActive(true);
        SettingMemu.GetComponent<Animator>().SetFloat("speed", 1);
        SettingMemu.GetComponent<Animator>().Play("settingmemu", 0, 0);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
    }

    public void CloseAboutMemu()
    {
        au_anniu.Play();
        AboutMemu.GetComponent<Animator>().SetFloat("speed", -1);
        AboutMemu.GetComponent<Animator>().Play("settingmemu", 0, 1);
        hunjing.SetActive(true);
        if (GameSetting.isNewYear)
        {
            mNewYearButton.SetActive(true);
        }
        RecoverBtn();
    }
    public void OpenAboutMemu()
    {
        StartCoroutine(GameSetting.UserStatus("打开关于我们面板"));
        au_anniu.Play();
        AboutMemu.SetActive(true);
        AboutMemu.GetComponent<Animator>().SetFloat("speed", 1);
        AboutMemu.GetComponent<Animator>().Play("settingmemu", 0, 0);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
    }

    public void CloseRewardMemu()
    {
        au_anniu.Play();
        RewardMemu.SetActive(false);
        RecoverBtn();
    }

    public void CloseFuWenDefeatMemu()
    {

        myfuwen._instance.isfuwendefeat = false;
        fuwenDefeatMemu.SetActive(false);
        au_anniu.Play();
    }

    #endregion

    #region 成就系统

    //打开成就系统

    public void OpenAchievementMemu()
    {
        ipa_notRecover.SetActive(false);
        StartCoroutine(GameSetting.UserStatus("打开成就面板"));
        achievementmemu.transform.gameObject.SetActive(true);
        au_anniu.Play();
        achievementmemu.SetBool("achievementmemu", true);
        PlayerPrefs.SetFloat("gametime", GameSetting.gametime);
        hunjing.SetActive(false);
        mNewYearButton.SetActive(false);
    }

    public void CloseAchievementMemu()
    {
        ipa_notRecover.SetActive(true);
        au_anniu.Play();

        achievementmemu.SetBool("achievementmemu", false);
        achievementmemu.transform.gameObject.SetActive(false);
        PlayerPrefs.SetFloat("gametime", GameSetting.gametime);
        hunjing.SetActive(true);
        if (GameSetting.isNewYear)
        {
            mNewYearButton.SetActive(true);
        }
        RecoverBtn();
    }

    #endregion

    /// <summary>
    /// Parses the displayed level, so hunjingleveltext must hold an integer, which the
    /// level-setting methods ensure. Levels 2, 3 and 7 unlock the first, second and third
    /// difficulty. Example: at level 3 toggles 0, 1 and 4 become visible.
    /// </summary>
    public void OpenPlayModleMenu()
    {//解锁难度判断条件
        if (int.Parse(hunjingleveltext.text) >= 2)
        {//仗剑行天下
            PlayerPrefs.SetInt("XiaRenShow", 1);
            PlayerPrefs.SetInt("SuccessJiaoCheng", 1);
        }
        if (int.Parse(hunjingleveltext.text) >= 3)
        {//独步江湖路
            PlayerPrefs.SetInt("ZhongRenShow", 1);
            PlayerPrefs.SetInt("SuccessXiaRen", 1);
        }
        if (int.Parse(hunjingleveltext.text) >= 7)
        {//登堂入室人
            PlayerPrefs.SetInt("ShangRenShow", 1);
            PlayerPrefs.SetInt("SuccessZhongRen", 1);
        }
        // The level checks above always set a Show key and its Success key together, so this
        // reveal branch runs only when Success was set to 1 elsewhere while Show is still 0. It
        // then marks Show so the reveal happens once.
        if (PlayerPrefs.GetInt("XiaRenShow") == 0)
        {
            nanDuTogoole[0].gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("SuccessJiaoCheng") == 1)
            {
                PlayerPrefs.SetInt("XiaRenShow", 1);
                DiffcultyAnim.GetComponentInChildren<Text>().text = mNanDuText[0].text;
                DiffcultyAnim.gameObject.SetActive(true);
                DiffcultyAnim.GetComponent<UiDifficulty>().nanDuTag = 0;
                ModeDangban.SetActive(true);
                au_GetBinQi.Play();
            }
        }
        else
        {
            nanDuTogoole[0].gameObject.SetActive(true);
            // Toggle 4 depends on the same key as toggle 0 and appears together with it.
            nanDuTogoole[4].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("ZhongRenShow") == 0)
        {
            nanDuTogoole[1].gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("SuccessXiaRen") == 1)
            {
                PlayerPrefs.SetInt("ZhongRenShow", 1);
                DiffcultyAnim.GetComponentInChildren<Text>().text = mNanDuText[1].text;
                DiffcultyAnim.gameObject.SetActive(true);
                DiffcultyAnim.GetComponent<UiDifficulty>().nanDuTag = 1;
                ModeDangban.SetActive(true);
                au_GetBinQi.Play();
            }
        }
        else
        {
            nanDuTogoole[1].gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("ShangRenShow") == 0)
        {
            nanDuTogoole[2].gameObject.SetActive(false);
            if (PlayerPrefs.GetInt("SuccessZhongRen") == 1)
            {
                PlayerPrefs.SetInt("ShangRenShow", 1);
                DiffcultyAnim.GetComponentInChildren<Text>().text = mNanDuText[2].text;
                DiffcultyAnim.gameObject.SetActive(true);
                DiffcultyAnim.GetComponent<UiDifficulty>().nanDuTag = 2;
                ModeDangban.SetActive(true);
                au_GetBinQi.Play();
            }
        }
        else
        {
            nanDuTogoole[2].gameObject.SetActive(true);
        }

        if (int.Parse(hunjingleveltext.text) >= 2)
        {
            liLianDangban.SetActive(false);
        }
        if (int.Parse(hunjingleveltext.text) >= 3)
        {
            bossDangBan.SetActive(false);
        }
        bestlevel_text.text = PlayerPrefs.GetInt("bestlevel", 0) + level_fanti_text.text;
        BossModeChange();
        playModleMenu.SetActive(true);
        playModleMenu.GetComponent<UiMenu>().enabled = true;
        InitNanDuToggle();


        // Once the stored expiry time has passed, the boss index advances and wraps after 4.
        // Example: index 4 becomes 5, then 0. Both flags are saved in PlayerPrefs so the rotation
        // survives a restart.
        if (GameSetting.isBosstime <= GameSetting.getCurrentTime() && GameSetting.isBossShoulie)
        {
                GameSetting.bossModeIndex++;
                PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
                GameSetting.isBossShoulie = false;
                PlayerPrefs.SetInt("isBossShoulie", 0);
                GameSetting.isBossStart = false;//狩猎完成时isBossStart也被置上，这里一起清掉，否则下面又换一次boss
                PlayerPrefs.SetInt("isBossStart", 0);
                if (GameSetting.bossModeIndex > 4)
                {
                    GameSetting.bossModeIndex = 0;
                    PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
                    GameSetting.isBossShoulie = false;
                    PlayerPrefs.SetInt("isBossShoulie", 0);
                }
            BossModeChange();
        }
        if (GameSetting.isBosstime <= GameSetting.getCurrentTime() && GameSetting.isBossStart)
        {
            GameSetting.bossModeIndex++;
            PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
            GameSetting.isBossStart = false;
            PlayerPrefs.SetInt("isBossStart", 0);
            if (GameSetting.bossModeIndex > 4)
            {
                GameSetting.bossModeIndex = 0;
                PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
                GameSetting.isBossStart = false;
                PlayerPrefs.SetInt("isBossStart", 0);
            }
            BossModeChange();
        }
        // Shows the remaining time until isBosstime, followed by the text for the free or the paid
        // state. With neither flag set the text is cleared.
        if (GameSetting.isBossShoulie)
        {
            boss_Time_Text.text = GameSetting.GetGameTimeTool((GameSetting.isBosstime - GameSetting.getCurrentTime()))+mFyFreeBoss.text;                    
        }
        else if (GameSetting.isBossStart)
        {        
            boss_Time_Text.text =  GameSetting.GetGameTimeTool((GameSetting.isBosstime - GameSetting.getCurrentTime())) + mFyUpdateBoss.text;
        }
        else 
        {
            boss_Time_Text.text = string.Empty;
            BossModeChange();
        }

        uiMenu.SetActive(false);
        // The mode help appears only while the tutorial setting is active and the first difficulty
        // has already been revealed.
        if (GameSetting.isJiaoCheng && PlayerPrefs.GetInt("XiaRenShow") == 1)
        {
            helpForMode.SetActive(true);
        }
    }
    //关闭界面。
    public void ClosePlayModleMenu()
    {
        playModleMenu.GetComponent<UiMenu>().enabled = false;
        uiMenu.SetActive(true);
        au_anniu.Play();

        RecoverBtn();
    }

    #region BOSS模式的接口
    /// <summary>
    /// Shows only the boss image at bossModeIndex and names it for indexes 0 to 4. An index outside
    /// the array hides every image and leaves the name as it was.
    /// </summary>
    public void BossModeChange()
    {
        for (int i = 0; i < boss_Tu.Length; i++)
        {
            if (i == GameSetting.bossModeIndex)
            {
                boss_Tu[i].SetActive(true);
                if (i == 0)
                {
                    boss_Name_Text.text = "执念";
                }
                else if (i == 1)
                {
                    boss_Name_Text.text = "妄念";

                }
                else if (i == 2)
                {
                    boss_Name_Text.text = "贪念";

                }
                else if (i == 3)
                {
                    boss_Name_Text.text = "恨念";

                }
                else if (i == 4)
                {
                    boss_Name_Text.text = "嗔念";

                }
            }
            else
            {
                boss_Tu[i].SetActive(false);
            }
        }
    }
    #endregion


    #region JAVA接口

    //ANDROID接口
    void ShowLeaderboardUI()
    {
        SDKManager.ShowLeaderboardUI();
        
    }
    #endregion

    #region  设置界面方法
    /// <summary>
    /// With the toggle on, the method saves 1 under ClosedScreenEffect, sets
    /// GameSetting.closeEffect and shows the text from wujiachengFanYi.
    /// </summary>
    public void ClosedScreenSwitch()
    {
        if (ScreenEffectT.isOn)
        {
            PlayerPrefs.SetInt("ClosedScreenEffect", 1);
            jiaChengText.text = wujiachengFanYi.text;
            GameSetting.closeEffect = true;

        }
        else
        {
            PlayerPrefs.SetInt("ClosedScreenEffect", 0);
            jiaChengText.text = jiachengFanYi.text;
            GameSetting.closeEffect = false;

        }
    }
    //控制背景音乐
    public void BGMMusicSwitch()
    {
        if (BgmmusicT.isOn)
        {
            musicistrue = false;
            PlayerPrefs.SetInt("musicistrue", 1);
            this.transform.GetComponent<AudioSource>().Stop();
        }
        else
        {
            musicistrue = true;
            PlayerPrefs.SetInt("musicistrue", 0);
            this.transform.GetComponent<AudioSource>().Play();
        }
    }

    //控制音效
    public void SoundEffectSwitch()
    {
        if (soundeffectT.isOn)
        {
            soundeffect = false;
            PlayerPrefs.SetInt("soundeffect", 1);
            mySound.SetActive(false);
        }
        else
        {
            soundeffect = true;
            PlayerPrefs.SetInt("soundeffect", 0);
            mySound.SetActive(true);
        }
    }

    //左右手
    public void Handedness()
    {
        if (fanzhuanT.isOn == true)
        {
            myhandedness = 1;
            buttonChange = 1;
            PlayerPrefs.SetInt("handness", myhandedness);


        }
        else
        {
            myhandedness = 0;
            buttonChange = 0;
            PlayerPrefs.SetInt("handness", myhandedness);

        }

    }
    #endregion


    public void setPlayerjianjie(string playertitle, string playerdes, string tianfuname)
    {
        this.playertitle.text = playertitle;
        this.playerdes.text = playerdes;
        this.tianfuname.text = tianfuname;
    }

    /// <summary>
    /// Dropdown index 0, 1 or 2 maps to quality level 0, 1 or 3, so level 2 is never chosen. The
    /// index itself, not the level, is saved under "quality".
    /// </summary>
    public void ChangeQuality()
    {
        if (qualityDrop.value == 0)
        {
            QualitySettings.SetQualityLevel(0);
        }
        if (qualityDrop.value == 1)
        {
            QualitySettings.SetQualityLevel(1);
        }
        if (qualityDrop.value == 2)
        {
            QualitySettings.SetQualityLevel(3);
        }

        PlayerPrefs.SetInt("quality", qualityDrop.value);
    }

    /// <summary>
    /// 游戏启动首次读取质量数据
    /// </summary>
    /// <param name="value"></param>
    public void SetQualityDrop(int value)
    {
        qualityDrop.value = value;//设置界面选项关联

        if (value == 0)
        {
            QualitySettings.SetQualityLevel(0);
        }
        if (value == 1)
        {
            QualitySettings.SetQualityLevel(1);
        }
        if (value == 2)
        {
            QualitySettings.SetQualityLevel(3);
        }
    }



    #region "选中人物特效管理器"
    /// <summary>
    /// Applies the effect pattern for the first true role flag in the order bairen, daokuang,
    /// xueji. If none is true, the effects keep their current state.
    /// </summary>
    public void mChoosePlayerTeXiao()
    {
        if (GameSetting.bairenistrue)
        {
            paizitexiao[0].SetActive(true);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(false);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(true);
        }
        else if (GameSetting.daokuangistrue)
        {
            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(true);
            paizitexiao[2].SetActive(false);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(false);
            paizitexiao[5].SetActive(true);
        }
        else if (GameSetting.xuejiistrue)
        {

            paizitexiao[0].SetActive(false);
            paizitexiao[1].SetActive(false);
            paizitexiao[2].SetActive(true);
            paizitexiao[3].SetActive(true);
            paizitexiao[4].SetActive(true);
            paizitexiao[5].SetActive(false);
        }

    }
    #endregion

    #region "英魂"
    /// <summary>
    /// The ifs run in sequence and the last threshold passed wins. maxValue is the width of the
    /// level's score band. Example: 25000 passes 5000 and 20000, giving level 3, maxValue 30000 and
    /// a band start of 20000.
    /// </summary>
    public void mSetHunJingMax(Slider myslider, int value)
    {
        if (value < 5000)
        {
            myslider.maxValue = 5000;
            hunjingleveltext.text = 1 + "";
            cruuenthunjinnum = 0;
        }
        if (value >= 5000)
        {
            myslider.maxValue = 15000;
            hunjingleveltext.text = 2 + "";
            ishunjing01 = true;
            cruuenthunjinnum = 5000;
        }
        if (value >= 20000)
        {
            myslider.maxValue = 30000;
            hunjingleveltext.text = 3 + "";
            ishunjing02 = true;
            cruuenthunjinnum = 20000;
        }
        if (value >= 50000)
        {
            myslider.maxValue = 50000;
            hunjingleveltext.text = 4 + "";
            ishunjing03 = true;
            cruuenthunjinnum = 50000;
        }
        if (value >= 100000)
        {
            myslider.maxValue = 100000;
            hunjingleveltext.text = 5 + "";
            ishunjing04 = true;
            cruuenthunjinnum = 100000;
        }
        if (value >= 200000)
        {
            myslider.maxValue = 200000;
            hunjingleveltext.text = 6 + "";
            ishunjing05 = true;
            cruuenthunjinnum = 200000;
        }
        if (value >= 400000)
        {
            myslider.maxValue = 400000;
            hunjingleveltext.text = 7 + "";
            ishunjing06 = true;
            cruuenthunjinnum = 400000;
        }
        if (value >= 800000)
        {
            myslider.maxValue = 1200000;
            hunjingleveltext.text = 8 + "";
            ishunjing07 = true;
            cruuenthunjinnum = 800000;
        }
        if (value >= 2000000)
        {
            myslider.maxValue = 2000000;
            hunjingleveltext.text = 9 + "";
            ishunjing08 = true;
            cruuenthunjinnum = 2000000;
        }
        if (value >= 4000000)
        {
            myslider.maxValue = 4000000;
            hunjingleveltext.text = 10 + "";
            ishunjing09 = true;
            cruuenthunjinnum = 4000000;
        }

    }
    /// <summary>
    /// Same settings as mSetHunJingMax, but keyed by the saved zero-based level. A value outside 0
    /// to 9 changes nothing, and cruuenthunjinnum keeps its earlier value.
    /// </summary>
    public void mSetHunJingMax2(Slider myslider, int value)
    {
        if (value == 0)
        {
            myslider.maxValue = 5000;
            hunjingleveltext.text = 1 + "";
            cruuenthunjinnum = 0;
        }
        if (value == 1)
        {
            myslider.maxValue = 15000;
            hunjingleveltext.text = 2 + "";
            ishunjing01 = true;
            cruuenthunjinnum = 5000;
        }
        if (value == 2)
        {
            myslider.maxValue = 30000;
            hunjingleveltext.text = 3 + "";
            ishunjing02 = true;
            cruuenthunjinnum = 20000;
        }
        if (value == 3)
        {
            myslider.maxValue = 50000;
            hunjingleveltext.text = 4 + "";
            ishunjing03 = true;
            cruuenthunjinnum = 50000;
        }
        if (value == 4)
        {
            myslider.maxValue = 100000;
            hunjingleveltext.text = 5 + "";
            ishunjing04 = true;
            cruuenthunjinnum = 100000;
        }
        if (value == 5)
        {
            myslider.maxValue = 200000;
            hunjingleveltext.text = 6 + "";
            ishunjing05 = true;
            cruuenthunjinnum = 200000;
        }
        if (value == 6)
        {
            myslider.maxValue = 400000;
            hunjingleveltext.text = 7 + "";
            ishunjing06 = true;
            cruuenthunjinnum = 400000;
        }
        if (value == 7)
        {
            myslider.maxValue = 1200000;
            hunjingleveltext.text = 8 + "";
            ishunjing07 = true;
            cruuenthunjinnum = 800000;
        }
        if (value == 8)
        {
            myslider.maxValue = 2000000;
            hunjingleveltext.text = 9 + "";
            ishunjing08 = true;
            cruuenthunjinnum = 2000000;
        }
        if (value == 9)
        {
            myslider.maxValue = 4000000;
            hunjingleveltext.text = 10 + "";
            ishunjing09 = true;
            cruuenthunjinnum = 4000000;
        }

    }
    /// <summary>
    /// Stores the progress within the current band as the cumulative score minus the band start.
    /// Example: 25000 minus 20000 gives 5000.
    /// </summary>
    public void inithunjingnum()
    {
        if (loadscence.myuser.userleijiScore < 5000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore;
        }
        if (loadscence.myuser.userleijiScore >= 5000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 5000;
        }
        if (loadscence.myuser.userleijiScore >= 20000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 20000;
        }
        if (loadscence.myuser.userleijiScore >= 50000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 50000;
        }
        if (loadscence.myuser.userleijiScore >= 100000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 100000;
        }
        if (loadscence.myuser.userleijiScore >= 200000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 200000;
        }
        if (loadscence.myuser.userleijiScore >= 400000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 400000;
        }
        if (loadscence.myuser.userleijiScore >= 800000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 800000;
        }
        if (loadscence.myuser.userleijiScore >= 2000000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 2000000;
        }
        if (loadscence.myuser.userleijiScore >= 4000000)
        {
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 4000000;
        }
    }
    /// <summary>
    /// Each branch fires when the slider fills its band at the matching level. It then resets the
    /// slider to the next band and tweens it to the overflow. Because the slider clamps at
    /// maxValue, a large overflow fills the next band and triggers the next branch on a later
    /// frame.
    /// </summary>
    public void cheakleijinum()
    {

        if (hunjingSlider.value >= 5000 && hunjinglevel == 0)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 15000;
            hunjingSlider.value = 0;
            // Example: with saved level 0 and a cumulative score of 21000, the slider tops out at
            // 5000, moves to a 15000-wide band and tweens toward 16000. It is capped at 15000
            // there and then climbs one more level.
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 5000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 5000;
            hunjinglevel = 1;
            hunjingleveltext.text = 2 + "";
            ishunjing01 = true;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 15000 && hunjinglevel == 1)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 30000;
            hunjingSlider.value = 0;
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 20000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 20000;
            hunjingleveltext.text = 3 + "";
            ishunjing02 = true;
            hunjinglevel = 2;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 30000 && hunjinglevel == 2)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 50000;
            hunjingSlider.value = 0;
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 50000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 50000;
            hunjingleveltext.text = 4 + "";
            ishunjing03 = true;
            hunjinglevel = 3;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 50000 && hunjinglevel == 3)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 100000;
            hunjingSlider.value = 0;
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 100000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 100000;
            hunjingleveltext.text = 5 + "";
            ishunjing04 = true;
            hunjinglevel = 4;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 100000 && hunjinglevel == 4)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 200000;
            hunjingSlider.value = 0;
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 200000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 200000;
            hunjingleveltext.text = 6 + "";
            ishunjing05 = true;
            hunjinglevel = 5;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 200000 && hunjinglevel == 5)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 400000;
            hunjingSlider.value = 0;
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 400000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 400000;
            hunjingleveltext.text = 7 + "";
            ishunjing06 = true;
            hunjinglevel = 6;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 400000 && hunjinglevel == 6)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 1200000;
            hunjingSlider.value = 0;
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 800000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 800000;
            hunjingleveltext.text = 8 + "";
            ishunjing07 = true;
            hunjinglevel = 7;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 1200000 && hunjinglevel == 7)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 2000000;
            hunjingSlider.value = 0;
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 2000000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 2000000;
            hunjingleveltext.text = 9 + "";
            ishunjing08 = true;
            hunjinglevel = 8;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }
        if (hunjingSlider.value >= 2000000 && hunjinglevel == 8)
        {
            hunjingtw.Kill(false);
            hunjingSlider.maxValue = 4000000;
            hunjingSlider.value = 0;
            DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - 4000000, 2);
            GameSetting.lastleijifenshu = loadscence.myuser.userleijiScore - 4000000;
            hunjingleveltext.text = 10 + "";
            ishunjing09 = true;
            hunjinglevel = 9;
            PlayerPrefs.SetInt("hunjinlevel", hunjinglevel);
        }

    }

    /// <summary>
    /// Waits one second so that the starting value from Start is visible, then tweens over 2 s to
    /// the cumulative score minus the band start, and stores that progress.
    /// </summary>
    IEnumerator addhunjingvalue()
    {
        yield return new WaitForSeconds(1);
        hunjingtw = DOTween.To(() => hunjingSlider.value, y => hunjingSlider.value = y, loadscence.myuser.userleijiScore - cruuenthunjinnum, 2);
        inithunjingnum();
    }
    #endregion



    #region "商店"

    /// <summary>
    /// Activates the shared tip panel and passes the text and the optional callback to its
    /// TipPanel.
    /// </summary>
    public void Tip(string text, Action<int> cb = null)
    {
        tipPanel.SetActive(true);
        tipPanel.GetComponent<TipPanel>().Tip(text, cb);
    }

    #endregion

    #region "评价"

    /// <summary>
    /// Opens the store comment flow and stores pingjia as 1. _OnBuZaiTiShi stores the same value
    /// without opening it, and _OnYiHouZaiShuo only closes the prompt.
    /// </summary>
    public void _On5xinGood()
    {
        GJCNativeShare.Instance.Commentaries();
        PlayerPrefs.SetInt("pingjia", 1);
        pingjiamemu.SetActive(false);
    }
    public void _OnBuZaiTiShi()
    {
        PlayerPrefs.SetInt("pingjia", 1);
        pingjiamemu.SetActive(false);
    }
    public void _OnYiHouZaiShuo()
    {
        pingjiamemu.SetActive(false);
    }
    #endregion
    #region BOss模式

    /// <summary>
    /// Sets the fixed boss-mode values, then loads the boss scene for the index: 0 goes to scene 4,
    /// 1 to 5, 2 to 6, 3 to 7 and 4 to 8. While isBossShoulie is set, it shows the quick-refresh
    /// tip instead.
    /// </summary>
    public void OnBossModeButtonDown()
    {
        au_anniu.Play();
        //为boss模式初始化几个值
        GameSetting.isTimeMode = false;
        GameSetting.kouXueNum = 3;
        GameSetting.scoreMultiple = 1;
        GameSetting.jiaXueNum = 1;
        if (!GameSetting.isBossShoulie)
        {
            ModeDangban.SetActive(true);
            if (GameSetting.bossModeIndex == 0)
            {
                OnZhiNianBossButtonDown();
            }
            if (GameSetting.bossModeIndex == 1)
            {
                OnWangNianBossButtonDown();
            }
            if (GameSetting.bossModeIndex == 2)
            {
                OnTanNianBossButtonDown();
            }
            if (GameSetting.bossModeIndex == 3)
            {
                OnHenNianBossButtonDown();
            }
            if (GameSetting.bossModeIndex == 4)
            {
                OnChenNianBossButtonDown();
            }
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        else
        {
            // The tip text sits at child 1, then its child 2, of bossTip, and the prefab must keep
            // that structure.
            bossTip.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = mKuaiSUShuaBoss.text;
            bossTip.SetActive(true);
            bossTip.GetComponent<TipPanel>().ShowPanel();
        }
    }

    /// <summary>
    /// Spends 3000 hunhuonum to move to the next boss right away and clears both timer flags.
    /// Example: 3500 becomes 500, and index 4 wraps to 0. With less than 3000, the tip shows the
    /// shortage text and shakes it.
    /// </summary>
    public void OnBossHunHuoButtonDown()
    {
        if (ishunhuobuzu)
        {
            ishunhuobuzu = false;
            bossTip.GetComponent<TipPanel>().HidePanel();
            return;
        }

        Debug.Log(GameSetting.bossModeIndex + "GameSetting.bossModeIndex");
        if (GameSetting.hunhuonum >= 3000)
        {
            GameSetting.bossModeIndex++;
            if (GameSetting.bossModeIndex > 4)
            {
                GameSetting.bossModeIndex = 0;
            }
            PlayerPrefs.SetInt("bossModeIndex", GameSetting.bossModeIndex);
            boss_Time_Text.text = string.Empty;
            GameSetting.hunhuonum = GameSetting.hunhuonum - 3000;
            loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
            loadscence.mSaveUser();
            bossTip.GetComponent<TipPanel>().HidePanel();
            BossModeChange();
            PlayerPrefs.SetInt("isBossStart", 0);
            GameSetting.isBossStart = false;
            PlayerPrefs.SetInt("isBossShoulie", 0);
            GameSetting.isBossShoulie = false;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        else
        {
            bossTip.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = mFyHunHuoBuZu.text;
            //抖动效果。
            bossTip.transform.GetChild(1).GetChild(2).DOShakePosition(0.5f);
            ishunhuobuzu = true;
        }
    }

    public void OnClosedBossTip()
    {
        bossTip.GetComponent<TipPanel>().HidePanel();
        au_anniu.Play();
    }

    /// <summary>
    /// Each boss button plays the transition animation and loads its scene after the fixed delay of
    /// loadScene(int). Setting ischangjinqiehuan makes Update start watching the transition.
    /// </summary>
    public void OnWangNianBossButtonDown()
    {
        StartCoroutine(loadScene(5));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0);
        ischangjinqiehuan = true;
    }


    public void OnZhiNianBossButtonDown()
    {
        StartCoroutine(loadScene(4));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0);
        ischangjinqiehuan = true;
    }

    public void OnTanNianBossButtonDown()
    {
        StartCoroutine(loadScene(6));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0);
        ischangjinqiehuan = true;
    }

    public void OnHenNianBossButtonDown()
    {
        StartCoroutine(loadScene(7));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0);
        ischangjinqiehuan = true;
    }
    public void OnChenNianBossButtonDown()
    {
        StartCoroutine(loadScene(8));
        qiehuanchangjin.GetComponent<Animator>().Play("qiehuanchangjin", 0, 0);
        ischangjinqiehuan = true;
    }
    #endregion


    #region 有关帮助 Menu

    public void ClosedHelpMenu()
    {
        au_anniu.Play();
        helpMenu.GetComponent<TipPanel>().HidePanel();
    }
    public void ClosedGongGaoMenu()
    {
        // While isCrack equals 1, this method returns at once, so the announcement stays open and
        // no sound plays.
        if (GameSetting.isCrack == 1)
        {
            return;
        }
        au_anniu.Play();
        GongGao.GetComponent<TipPanel>().HidePanel();
    }
    /// <summary>
    /// Activates the help menu before ShowPanel runs. Each help method below first puts the
    /// helpText entry chosen by the help enum into helpMenuText.
    /// </summary>
    public void OpenHelpMenu()
    {
        helpMenu.SetActive(true);
        au_anniu.Play();
        helpMenu.GetComponent<TipPanel>().ShowPanel();
    }

    public void HelpZhuangBeiFuWen()
    {
        helpMenuText.text = helpText[(int)help.装备符文].text;
        OpenHelpMenu();
    }

    public void HelpHuiZhiFuWen()
    {
        helpMenuText.text = helpText[(int)help.绘制符文].text;
        OpenHelpMenu();
    }

    public void HelpPaiHangBang()
    {
        helpMenuText.text = helpText[(int)help.排行榜奖励].text;
        OpenHelpMenu();
    }

    public void HelpJieFengSkin()
    {
        helpMenuText.text = helpText[(int)help.解封皮肤].text;
        OpenHelpMenu();
    }

    public void HelpShouLieMode()
    {
        helpMenuText.text = helpText[(int)help.狩猎模式].text;
        OpenHelpMenu();
    }
    public void HelpGuanQiaMode()
    {
        helpMenuText.text = helpText[(int)help.关卡模式].text;
        OpenHelpMenu();
    }
    public void HelpLiLianMode()
    {
        helpMenuText.text = helpText[(int)help.历练模式].text;
        OpenHelpMenu();
    }
    public void HelpZYWeaponMode()
    {
        helpMenuText.text = helpText[(int)help.召御兵器].text;
        OpenHelpMenu();
    }
    #endregion
    #region 六大模式选择的方法


    /// <summary>
    /// Shows the shortage text for the matching locked difficulty in the shared tip panel.
    /// </summary>
    public void OnNanDuZheDangButtonDown0()
    {
        tipPanel.GetComponent<TipPanel>().tipText.text = hunjingbuzufangyi[0].text;
        tipPanel.SetActive(true);
        tipPanel.GetComponent<TipPanel>().ShowPanel();
    }

    public void OnNanDuZheDangButtonDown1()
    {
        tipPanel.GetComponent<TipPanel>().tipText.text = hunjingbuzufangyi[1].text;
        tipPanel.SetActive(true);
        tipPanel.GetComponent<TipPanel>().ShowPanel();
    }

    /// <summary>
    /// Recolours every label and saves the index of the last toggle that is on. Each toggle that is
    /// on then applies its full set of GameSetting values, so if several are on, the later branch
    /// overrides the earlier ones. If none is on, only the colours change.
    /// </summary>
    public void OnSelectTogole()
    {
        au_anniu.Play();
        for (int i = 0; i < nanDuTogoole.Length; i++)
        {
            if (nanDuTogoole[i].isOn)
            {
                PlayerPrefs.SetInt("nanDu", i);
                nanDuTogoole[i].transform.GetChild(0).GetComponent<Text>().color = nanDuXuanZhongColor[0];
            }
            else
            {
                nanDuTogoole[i].transform.GetChild(0).GetComponent<Text>().color = nanDuXuanZhongColor[1];
            }
        }
        if (nanDuTogoole[0].isOn)
        {
            StartCoroutine(GameSetting.UserStatus("选择下忍"));
            // The first difficulty uses a kouXueNum of 2, a score multiplier of 1, jiaXueNum 1.2
            // and a combo factor of 0.2. The next two raise these to 7, 5, 2.25 and 0.4, then to
            // 15, 20, 3.8 and 0.6.
            GameSetting.kouXueNum = 2;
            GameSetting.scoreMultiple = 1;
            GameSetting.jiaXueNum = 1.2f;
            GameSetting.isXiaRen = true;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = false;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;
            GameSetting.lianjiS = 0.2f;
            GameSetting.LianjiScoreM = 0.2f;
            PlayerPrefs.SetInt("xiaren", 1);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 1);  //量尺 
        }
        if (nanDuTogoole[1].isOn)
        {
            StartCoroutine(GameSetting.UserStatus("选择中忍"));
            GameSetting.kouXueNum = 7;
            GameSetting.scoreMultiple = 5;//连击分数加成
            GameSetting.jiaXueNum = 2.25f;   //连击（通过分数换魂火）
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = true;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = false;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;//切换关卡
            GameSetting.lianjiS = 0.4f;
            GameSetting.LianjiScoreM = 0.4f;//连击（通过分数换魂火）
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 1);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 1);  //量尺 
        }
        if (nanDuTogoole[2].isOn)
        {
            StartCoroutine(GameSetting.UserStatus("选择上忍"));
            GameSetting.kouXueNum = 15;
            GameSetting.scoreMultiple = 20;
            GameSetting.jiaXueNum = 3.8f;
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = true;
            GameSetting.isJiaoCheng = false;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;//切换关卡
            GameSetting.lianjiS = 0.6f;
            GameSetting.LianjiScoreM = 0.6f;
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 1);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 1);  //量尺 
        }
        // The tutorial differs from the others: it saves fristopengame as 0 and resets the four
        // frist_ counters. It does not set lianjiS, and neither does the 100s branch, so both keep
        // the previous value.
        if (nanDuTogoole[3].isOn)
        {
            StartCoroutine(GameSetting.UserStatus("选择教程"));
            GameSetting.kouXueNum = 3;
            GameSetting.scoreMultiple = 1;
            GameSetting.jiaXueNum = 1.2f;
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = true;
            GameSetting.is100S = false;
            GameSetting.isTimeMode = false;
            GameSetting.chooeslevel_num = 0;
            GameSetting.LianjiScoreM = 0.1f;
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 1);  //量尺
            PlayerPrefs.SetInt("100s", 0);
            PlayerPrefs.SetInt("fristopengame", 0);  //逍遥 

            GameSetting.frist_juanzhou = 0;
            GameSetting.frist_wudi = 0;
            GameSetting.frist_xueping = 0;
            GameSetting.frist_fly = 0;

        }
        if (nanDuTogoole[4].isOn)
        {
            StartCoroutine(GameSetting.UserStatus("选择疾速"));
            GameSetting.kouXueNum = 3;
            GameSetting.scoreMultiple = 1;//连击分数加成
            GameSetting.jiaXueNum = 1.2f;   //连击（通过分数换魂火）
            GameSetting.isXiaRen = false;
            GameSetting.isZhongRen = false;
            GameSetting.isShangRen = false;
            GameSetting.isJiaoCheng = false;
            GameSetting.is100S = true;
            GameSetting.isTimeMode = true;
            GameSetting.chooeslevel_num = 0;
            GameSetting.LianjiScoreM = 0.2f;
            PlayerPrefs.SetInt("xiaren", 0);
            PlayerPrefs.SetInt("zhongren", 0);
            PlayerPrefs.SetInt("shangren", 0);
            PlayerPrefs.SetInt("jiaocheng", 0);
            PlayerPrefs.SetInt("100s", 1);  //量尺 
            PlayerPrefs.SetInt("fristopengame", 1);
        }
    }

    public void InitNanDuToggle()
    {
        // Runs once, guarded by the "version5.0" key. It clears all five saved selections, so no
        // toggle is switched on from PlayerPrefs that time and OnSelectTogole uses the toggles'
        // current state.
        if (PlayerPrefs.GetInt("version5.0", 0) == 0)
        {
            if (PlayerPrefs.GetInt("xiaren") == 1)
            {
                PlayerPrefs.SetInt("xiaren", 0);
            }
            if (PlayerPrefs.GetInt("zhongren") == 1)
            {
                PlayerPrefs.SetInt("zhongren", 0);
            }
            if (PlayerPrefs.GetInt("shangren") == 1)
            {
                PlayerPrefs.SetInt("shangren", 0);
            }
            if (PlayerPrefs.GetInt("jiaocheng") == 1)
            {
                PlayerPrefs.SetInt("jiaocheng", 0);
            }
            if (PlayerPrefs.GetInt("100s") == 1)
            {
                PlayerPrefs.SetInt("100s", 0);
            }
            PlayerPrefs.SetInt("version5.0", 1);
        }
        if (PlayerPrefs.GetInt("xiaren") == 1)
        {
            nanDuTogoole[0].isOn = true;
        }
        if (PlayerPrefs.GetInt("zhongren") == 1)
        {
            nanDuTogoole[1].isOn = true;
        }
        if (PlayerPrefs.GetInt("shangren") == 1)
        {
            nanDuTogoole[2].isOn = true;
        }
        if (PlayerPrefs.GetInt("jiaocheng") == 1)
        {
            nanDuTogoole[3].isOn = true;
        }
        if (PlayerPrefs.GetInt("100s") == 1)
        {
            nanDuTogoole[4].isOn = true;
        }
        OnSelectTogole();
    }
    #endregion

    #region 修练模式方法
    public void OnXueLianModeOpen()
    {
        xueLianMemu.SetActive(true);
        XueLianUnLock();
    }
    public void OnXueLianModeClosed()
    {
        xueLianMemu.SetActive(false);
        RecoverBtn();
    }

    /// <summary>
    /// _OnStartButtondown runs first and applies the difficulty from the toggles; XueLianCurrent
    /// then overwrites those values, and the reverse order would let the toggles win. The scene
    /// loads only after the fixed delay, so these values are in place before the load. baiqi picks
    /// a random level from 0 to 12, because the int Range excludes 13.
    /// </summary>
    public void OnXueLianButtonDown(string role)
    {

        _OnStartButtondown();

        if (role == "bairen")
        {
            XueLianCurrent(0, GameSetting.RoleSkin.baiRen_Normal0);
        }
        if (role == "wumian")
        {
            XueLianCurrent(7, GameSetting.RoleSkin.baiRen_WuMian1);
        }
        if (role == "baiqi")
        {
            XueLianCurrent(UnityEngine.Random.Range(0, 13), GameSetting.RoleSkin.baiRen_BaiQi2);
        }
        if (role == "daokuang")
        {
            XueLianCurrent(1, GameSetting.RoleSkin.daoKuang_Normal0);
        }
        if (role == "tufu")
        {
            XueLianCurrent(4, GameSetting.RoleSkin.daoKuang_TuFu1);
        }
        if (role == "sishen")
        {
            XueLianCurrent(5, GameSetting.RoleSkin.daoKuang_SiShen2);
        }
        if (role == "xueji")
        {
            XueLianCurrent(2, GameSetting.RoleSkin.xueJi_Noraml0);
        }
        if (role == "bailing")
        {
            XueLianCurrent(3, GameSetting.RoleSkin.xueJi_BaiLing1);
        }
        if (role == "heiguafu")
        {
            XueLianCurrent(6, GameSetting.RoleSkin.xueJi_HeiGuaFu2);
        }
        if (role == "zilong")
        {
            XueLianCurrent(8, GameSetting.RoleSkin.baiRen_ZiLong);
        }
        if (role == "xuchu")
        {
            XueLianCurrent(9, GameSetting.RoleSkin.daokuang_XuChu);
        }
        if (role == "sunshangxiang")
        {
            XueLianCurrent(10, GameSetting.RoleSkin.xueji_WeiZhi);
        }
        if (role == "guiwu")
        {
            XueLianCurrent(11, GameSetting.RoleSkin.daokuang_GuiWu);
        }
        if (role == "guiji")
        {
            XueLianCurrent(12, GameSetting.RoleSkin.xueji_GuiJi);
        }
    }
    /// <summary>
    /// 修练模式下清空克莱设置
    /// </summary>
    public void ClearGamesetting()
    {//清空纪录
        GameSetting.isJiaoCheng = false;
        GameSetting.isZhongRen = false;
        GameSetting.isShangRen = false;
        GameSetting.isXiaRen = false;
        GameSetting.is100S = false;
        GameSetting.isTimeMode = false;
        PlayerPrefs.SetInt("fristopengame", 1);  //量尺 
    }


    /// <summary>
    /// The role ranges rely on the declaration order of RoleSkin, with GuiWu and GuiJi listed
    /// separately. A skin outside every range leaves all three role flags unchanged. The skin is
    /// set as the only current one, and the level goes into both chooeslevel_num and xuelian_num.
    /// </summary>
    public void XueLianCurrent(int gameLevel, GameSetting.RoleSkin role)
    {
        GameSetting.isXueLianMode = true;//修练模式开启
        if (role >= GameSetting.RoleSkin.baiRen_Normal0 && role <= GameSetting.RoleSkin.baiRen_ZiLong)
        {
            GameSetting.bairenistrue = true;
            GameSetting.daokuangistrue = false;
            GameSetting.xuejiistrue = false;
        }
        else if (role >= GameSetting.RoleSkin.daoKuang_Normal0 && role <= GameSetting.RoleSkin.daokuang_XuChu ||
            role == GameSetting.RoleSkin.daokuang_GuiWu)
        {
            GameSetting.bairenistrue = false;
            GameSetting.daokuangistrue = true;
            GameSetting.xuejiistrue = false;
        }
        else if (role >= GameSetting.RoleSkin.xueJi_Noraml0 && role <= GameSetting.RoleSkin.xueji_WeiZhi ||
            role == GameSetting.RoleSkin.xueji_GuiJi)
        {
            GameSetting.bairenistrue = false;
            GameSetting.daokuangistrue = false;
            GameSetting.xuejiistrue = true;
        }
        GameSetting.ClearCurrentSkin();
        GameSetting.CurrentSkin[(int)role] = true;
        GameSetting.SkinEffect();

        GameSetting.chooeslevel_num = gameLevel;
        GameSetting.xuelian_num = gameLevel;//修练模式玩法
        GameSetting.kouXueNum = 7;
        GameSetting.scoreMultiple = 1;//连击分数加成
        GameSetting.jiaXueNum = 2.25f;   //连击（通过分数换魂火）
        ClearGamesetting();
    }
    public void XueLianUnLock()
    {//显示最高分
        // Every lookup is by child name, so renaming a child in the hierarchy throws
        // NullReferenceException. Each unlocked role has its "Button" child hidden, and the final
        // block rewrites every score label whether or not the role is unlocked.
        xueLianConten.transform.Find("白刃").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianBaiRenScore;
        if (GameSetting.jiesuo_num == 1)
        {//刀在
            xueLianConten.transform.Find("刀狂").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("刀狂").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianDaoKuangScore;
        }
        if (GameSetting.jiesuo_num == 2 || GameSetting.jiesuo_num == -1)
        {
            xueLianConten.transform.Find("刀狂").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("雪姬").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("刀狂").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianDaoKuangScore;
            xueLianConten.transform.Find("雪姬").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianXueJiScore;
        }
        // jiesuoSkin indexes used here: 1 无面, 2 白骑, 3 子龙, 5 屠夫, 6 死神, 7 许褚, 9 白灵, 10 黑寡妇, 11 孙尚香,
        // 13 鬼武, 14 鬼姬.
        if (GameSetting.jiesuoSkin[1])
        {//无面在
            xueLianConten.transform.Find("无面").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("无面").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianWuMianScore;
        }
        if (GameSetting.jiesuoSkin[2])
        {//白骑在
            xueLianConten.transform.Find("白骑").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("白骑").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianBaiQiScore;
        }
        if (GameSetting.jiesuoSkin[5])
        {//屠夫
            xueLianConten.transform.Find("屠夫").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("屠夫").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianTuFuScore;
        }
        if (GameSetting.jiesuoSkin[6])
        {//死神
            xueLianConten.transform.Find("死神").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("死神").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianSiShenScore;
        }
        if (GameSetting.jiesuoSkin[9])
        {//白灵
            xueLianConten.transform.Find("白灵").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("白灵").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianBailingScore;
        }
        if (GameSetting.jiesuoSkin[10])
        {//黑寡妇
            xueLianConten.transform.Find("黑寡妇").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("黑寡妇").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianHeiGuaFuScore;
        }
        if (GameSetting.jiesuoSkin[3])
        {//子龙
            xueLianConten.transform.Find("子龙").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("子龙").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianZiLongScore;
        }
        if (GameSetting.jiesuoSkin[7])
        {//许褚
            xueLianConten.transform.Find("许褚").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("许褚").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianXuChuScore;
        }
        if (GameSetting.jiesuoSkin[11])
        {//孙尚香
            xueLianConten.transform.Find("孙尚香").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("孙尚香").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianSunShangXiangScore;
        }
        if (GameSetting.jiesuoSkin[13])
        {//鬼武
            xueLianConten.transform.Find("鬼武").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("鬼武").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianGuiWuScore;
        }
        if (GameSetting.jiesuoSkin[14])
        {//鬼姬
            xueLianConten.transform.Find("鬼姬").Find("Button").gameObject.SetActive(false);
            xueLianConten.transform.Find("鬼姬").Find("conten").Find("maxscore").GetComponent<Text>().text =
            maxScore_FanYi.text + ":" + GameSetting.xueLianGuiJiScore;
        }
        xueLianConten.transform.Find("白刃").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianBaiRenScore;
        xueLianConten.transform.Find("刀狂").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianDaoKuangScore;
        xueLianConten.transform.Find("雪姬").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianXueJiScore;
        xueLianConten.transform.Find("无面").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianWuMianScore;
        xueLianConten.transform.Find("白骑").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianBaiQiScore;
        xueLianConten.transform.Find("屠夫").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianTuFuScore;
        xueLianConten.transform.Find("死神").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianSiShenScore;
        xueLianConten.transform.Find("白灵").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianBailingScore;
        xueLianConten.transform.Find("黑寡妇").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianHeiGuaFuScore;
        xueLianConten.transform.Find("子龙").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianZiLongScore;
        xueLianConten.transform.Find("许褚").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianXuChuScore;
        xueLianConten.transform.Find("孙尚香").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianSunShangXiangScore;
        xueLianConten.transform.Find("鬼武").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianGuiWuScore;
        xueLianConten.transform.Find("鬼姬").Find("conten").Find("maxscore").GetComponent<Text>().text =
        maxScore_FanYi.text + ":" + GameSetting.xueLianGuiJiScore;
    }
    #endregion

    #region Btn管理器
    /// <summary>
    /// Compares instance IDs and disables only the Button component of every other entry, so the
    /// clicked button stays usable and the other buttons stay visible.
    /// </summary>
    public void OnBtnClick(Button btn)
    {
        for (int i = 0; i < myBtns.Length; i++)
        {
            if (myBtns[i].GetInstanceID() != btn.GetInstanceID())
            {
                myBtns[i].enabled = false;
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
    #endregion

    #region IAP分页
    //下一页
    public void NextIapPage()
    {
        if (iap_page01.gameObject.activeSelf)
        {
            iap_page01.SetActive(false);
            iap_page02.SetActive(true);
        }
        else
        {
            iap_page01.SetActive(true);
            iap_page02.SetActive(false);
        }

    }
    #endregion

    #region 客栈页面

    /// <summary>
    /// Opening enables the page's UiMenu, and closing is left to that component's ClosedMenu.
    /// </summary>
    public void OpenKeZhanPage()
    {
        KeZhanPage.SetActive(true);
        KeZhanPage.GetComponent<UiMenu>().enabled = true;
    }

    public void ClosedKeZhanPage()
    {
        KeZhanPage.GetComponent<UiMenu>().ClosedMenu();
    }

    #endregion

    #region 看广告获取魂火

    /// <summary>
    /// Does nothing when ads are not allowed or while the post-reward cooldown is running.
    /// </summary>
    public void OnWatchAdButtonDown()
    {

        if (!SDKManager.IsCanShowAD())
        {
            return;
        }
        if (mAdIsPlay == true)
        {
            return;
        }
        TGSDKHandle.ShowAd();

    }

    /// <summary>
    /// Ignores the message, closes the ad lock and tip UI, then grants the reward.
    /// </summary>
    void AdsExternalCall(string msg)
    {
        TGSDKHandle.CloseLockUI();
        TGSDKHandle.ClosedTipMenu();
        AdRewardSuccess();
    }

    /// <summary>
    /// Adds 300 hunhuonum and saves. Example: 1200 becomes 1500. It then reports the view, plays
    /// the reward animation and sound, and starts the 15-second cooldown.
    /// </summary>
    public void AdRewardSuccess()
    {
        GameSetting.hunhuonum = GameSetting.hunhuonum + 300;
        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
        _instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
        loadscence.mSaveUser(false);
        StartCoroutine(GameSetting.OnWatchAd("watchTV"));
        mGetAwardAnimator.SetTrigger("getAward");
        au_huodegaojifuwen.Play();
        mAdIsPlay = true;
        AdTimer();
    }

    /// <summary>
    /// Starts a 15-second timer whose update shows the remaining whole seconds, so 14.7 is shown as
    /// "14s". If a timer already exists, no new one starts and the cooldown flag is cleared at
    /// once.
    /// </summary>
    public void AdTimer()
    { 
        if (timer == null)
        {
           timer= TimerManager.Get(15).OnUpdate(tempTimer=> {
                Debug.Log(tempTimer.leftTime);
               mAdTimerText.text = (int)tempTimer.leftTime + "s";
           }).OnEnd(tempTimer=> {

               mAdTimerText.text = string.Empty;
               mAdIsPlay = false;
               timer = null;
           });

        }
        else
        {
            mAdIsPlay = false;
            Debug.Log("看广告获取魂火计时器 出错");
        }
       
    }

    #endregion

    #region 绑定账户功能

    //绑定账户 
    public void OnBindUser()
    {
        StartCoroutine(GameSetting.OnUserBind(mAccount.text, mPassword.text));
    }

    public void OpenBindPage()
    {
        mBindPage.SetActive(true);
        mBindPage.GetComponent<UiMenu>().enabled = true;
    }

    public void OnGetUserInfo()
    { 
        StartCoroutine(GameSetting.GetUserInfo());
    }
    #endregion

    #region 角色选择，换装备等操作  

    public void OnBaiRenButtonDown()
    {
        GameSetting.OnBaiRenButtonDown();
    }

    public void OnDaoKuangButtonDown()
    {
        GameSetting.OnDaoKuangButtonDown();
       
    }

    public void OnXueJiButtonDown()
    {
        GameSetting.OnXueJiButtonDown();
    }

    #endregion
    public void OnHuanHuaButtonDown()
    {
        GameSetting.OnUpgradeSkinButtonDown();
    }

    #region 新年解封皮肤

    /// <summary>
    /// Roles 15, 16 and 17 hide the normal skin stats and show the word UI with word offsets 4, 8
    /// and 0. Any other role index changes nothing here.
    /// </summary>
    public void OnChangeRoleOfNewYear(int roleIndex)
    {
        if (roleIndex == 15 || roleIndex == 16 || roleIndex == 17)
        {
            skinValue.SetActive(false);
            button_UpgradeSkin.gameObject.SetActive(false);
            mNewYearFontUi.SetActive(true);
            if (roleIndex == 15)
            {
                OnChangeNewYearWord(4);
            }
            else if (roleIndex == 16)
            {
                OnChangeNewYearWord(8);
            }
            else if (roleIndex == 17)
            {
                OnChangeNewYearWord(0);
            }
        }
    }

    /// <summary>
    /// Fills word01 to word04 from four consecutive entries starting at index. Collected words are
    /// fully opaque and the others are at 40 percent alpha. Example: index 4 covers entries 4 to 7.
    /// </summary>
    public void OnChangeNewYearWord(int index)
    {
        for (int i = 0; i < 4; i++)
        {
            Color currentColor = mNewYearFontUi.transform.Find("word0" + (i + 1)).GetComponentInChildren<Text>().color;
            mNewYearFontUi.transform.Find("word0" + (i + 1)).GetComponentInChildren<Text>().text = GameSetting.GetNewYearFont(i + index);
            if (GameSetting.mNewYearFontArrary[i + index])
            {
                currentColor.a = 1;
                mNewYearFontUi.transform.Find("word0" + (i + 1)).GetComponentInChildren<Text>().color = currentColor;
            }
            else
            {
                currentColor.a = 0.4f;
                mNewYearFontUi.transform.Find("word0" + (i + 1)).GetComponentInChildren<Text>().color = currentColor;
            }
        }
    }



    /// <summary>
    /// Picks the word offset from MyWeaponGM.roleNum and passes the result of the collection check
    /// to GameSetting, so the animation starts only when all four words are present.
    /// </summary>
    public void OnNewYearSkinJieFeng()
    {
        if (MyWeaponGM._instance.roleNum == 15)
        {
            GameSetting.OnUpgradeSkinButtonDownForNewYear(OnNewYearSkinJieFeng(4));
        }
        if (MyWeaponGM._instance.roleNum == 16)
        {
            GameSetting.OnUpgradeSkinButtonDownForNewYear(OnNewYearSkinJieFeng(8));
        }
        if (MyWeaponGM._instance.roleNum == 17)
        {
            GameSetting.OnUpgradeSkinButtonDownForNewYear(OnNewYearSkinJieFeng(0));
        }

    }


    /// <summary>
    /// Returns false as soon as one of the four words is missing. Otherwise it moves all four to
    /// the jiefenbtn position over 2 s and attaches the completion callback to the last tween,
    /// which has the same duration as the other three.
    /// </summary>
    public bool OnNewYearSkinJieFeng(int index)
    {
        Tween mTween = null;
        for (int i = 0; i < 4; i++)
        {
            if (!GameSetting.mNewYearFontArrary[i + index])
            {
                return false;
            }
        }

        for (int i = 0; i < 4; i++)
        {
            mTween = mNewYearFontUi.transform.Find("word0" + (i + 1)).gameObject.transform.DOLocalMove(mNewYearFontUi.transform.Find("jiefenbtn").gameObject.transform.localPosition, 2).SetEase(Ease.InExpo);
        }
        mNewYearFontUi.transform.Find("刃心_新年收集").gameObject.transform.GetComponent<ParticleSystem>().Play();
        mTween.OnComplete(OnNewYearJieFengComplete);
        return true;
    }
    /// <summary>
    /// Swaps the collecting effect for the completion effect on playerDesMenuUi, then waits briefly
    /// before restoring the skin UI.
    /// </summary>
    public void OnNewYearJieFengComplete()
    {
        mNewYearFontUi.transform.Find("刃心_新年收集").gameObject.transform.GetComponent<ParticleSystem>().Stop();
        playerDesMenuUi.transform.Find("刃心_新年收集完成").gameObject.transform.GetComponent<ParticleSystem>().Play();
        StartCoroutine(OnNewYearJieFengCompleteDelay());
    }

    /// <summary>
    /// Restores the skin stats and the upgrade button, and moves the four words back to
    /// mNewWordPosArrary, which must hold at least four positions.
    /// </summary>
    IEnumerator OnNewYearJieFengCompleteDelay()
    {
        yield return new WaitForSeconds(0.3f);
        mNewYearFontUi.SetActive(false);
        skinValue.SetActive(true);
        button_UpgradeSkin.gameObject.SetActive(true);
        for (int i = 0; i < 4; i++)
        {
            mNewYearFontUi.transform.Find("word0" + (i + 1)).gameObject.GetComponent<RectTransform>().localPosition = mNewWordPosArrary[i];
        }
    }

    #endregion

    #region 奖励初始化
    /// <summary>
    /// Resets the scores once, only when maxscore is not 0, guarded by "clearUpdate10". The flag is
    /// saved in either case, so a player whose score was 0 never sees the reset later.
    /// </summary>
    public void OnRxUpdateClearScore()
    {
        if (PlayerPrefs.GetInt("clearUpdate10", 0) == 0 && GameSetting.maxscore != 0)
        {
            taskManager.mytaskList[0].currentvalue = "0";
            GameSetting.maxscore = 0f; _instance.maxscore.text = "0";
            loadscence.myuser.userTaskList = JsonMapper.ToJson(taskManager.mytaskList);
            GameSetting.timeModMaxScore = 0;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("timeModMaxScore", 0);
            loadscence.mSaveUser(false);
            PlayerPrefs.SetInt("clearUpdate10", 1);
            _instance.Tip("因为旧版本和新版本分数差异过大，为了保持公平，分数将进行重置分數，对您造成的不便我们深表歉意。");

        }
        PlayerPrefs.SetInt("clearUpdate10", 1);
    }

    #endregion

    #region  经过语言转换的皮肤介绍

    /// <summary>
    /// Translates every skin property array in place to the current language, then saves the
    /// results through GameSetting.SaveHuanHuaValue.
    /// </summary>
    public void OnSkinPropertyLanguageChange()
    {
        SetSkinPropertyLanguage(GameSetting.list_baiRen_WuMian1);
        SetSkinPropertyLanguage(GameSetting.list_baiRen_BaiQi2);
        SetSkinPropertyLanguage(GameSetting.list_baiRen_ZiLong);
        SetSkinPropertyLanguage(GameSetting.list_baiRen_GuiRen);
        SetSkinPropertyLanguage(GameSetting.list_baiRen_ShenCha);

        SetSkinPropertyLanguage(GameSetting.list_daoKuang_TuFu1);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_SiShen2);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_XuChu);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_GuiWu);
        SetSkinPropertyLanguage(GameSetting.list_daoKuang_YuLei);
        
        
        SetSkinPropertyLanguage(GameSetting.list_xueJi_BaiLing1);
        SetSkinPropertyLanguage(GameSetting.list_xueJi_HeiGuaFu2);
        SetSkinPropertyLanguage(GameSetting.list_xueJi_WeiZhi);
        SetSkinPropertyLanguage(GameSetting.list_xueji_GuiJi);
        SetSkinPropertyLanguage(GameSetting.list_xueji_ChuXi);

        GameSetting.SaveHuanHuaValue();
    }

    /// <summary>
    /// Each non-null entry has the form name x value. Extra 'x' characters stay in the name; for
    /// example, "AxBx5" becomes the name "AxB" and the value "5". An entry without any 'x' makes
    /// myStr[1] throw. If no translation is found, the name is kept as it is.
    /// </summary>
    public void SetSkinPropertyLanguage(string[] myStrArrary)
    {
        for (int i = 0; i < myStrArrary.Length; i++)
        {
            if (myStrArrary[i] != null)
            {
                string[] myStr = myStrArrary[i].Split('x');
                if (myStr.Length > 2)
                {
                    for (int j = 1; j < myStr.Length - 1; j++)
                    {
                        myStr[0] = myStr[0] + "x" + myStr[j];
                    }
                    myStr[1] = myStr[myStr.Length - 1];
                }

                string myFindStr = string.Empty;
                for (int j = 0; j < text_SkinNrmal.Length; j++)
                {
                    myFindStr = GetSkinLanguage(myStr[0], text_SkinNrmal[j]);
                    if (myFindStr != string.Empty)
                    {
                        break;
                    }
                }
                if (myFindStr == string.Empty)
                {
                    for (int j = 0; j < text_SkinSkill.Length; j++)
                    {
                        myFindStr = GetSkinLanguage(myStr[0], text_SkinSkill[j]);
                        if (myFindStr != string.Empty)
                        {
                            break;
                        }
                    }
                }

                if (myFindStr == string.Empty)
                {
                    myFindStr = myStr[0];
                }
                myStrArrary[i] = myFindStr + "x" + myStr[1];
            }
        }
        // The log arguments are still evaluated even though Awake turned logging off, so this line
        // requires text_SkinNrmal to have at least three entries that carry a Localize component.
        Debug.Log(" " + mLanguageSource.GetTermData(text_SkinNrmal[2].GetComponent<Localize>().mTerm, false).Languages[PlayerPrefs.GetInt("language")]);
    }

    /// <summary>
    /// Compares the string with the first seven language columns of the Text's term, so the term
    /// must have at least seven languages. On a match it returns that term in the current language;
    /// otherwise it returns an empty string.
    /// </summary>
    public string GetSkinLanguage(string mStr, Text mText)
    {
        for (int j = 0; j < 7; j++)
        {
            Debug.Log(mLanguageSource.GetTermData(mText.GetComponent<Localize>().mTerm, false).Languages[j]);
            if (mStr == mLanguageSource.GetTermData(mText.GetComponent<Localize>().mTerm, false).Languages[j])
            {
                return mLanguageSource.GetTermData(mText.GetComponent<Localize>().mTerm, false).Languages[mLanguageSource.GetLanguageIndex(LocalizationManager.CurrentLanguage, true)];
            }
        }
        return string.Empty;
    }

    #endregion

    #region Destroy
    /// <summary>
    /// Kills the ad cooldown timer so its callbacks do not touch this destroyed object's texts.
    /// </summary>
    void OnDestroy()
    {
        if (timer != null)
        {
            timer.Kill();//结束Time
        }
    }
    #endregion

    #region 新年礼包 Panel
    public void OpenNewYearPanel()
    {
        NewYearPanel.SetActive(true);
        NewYearPanel.GetComponent<UiMenu>().enabled = true;
    }
    public void ClosedNewYearPanel()
    {
        // Only disables the panel's UiMenu and leaves the panel object active.
        NewYearPanel.GetComponent<UiMenu>().enabled = false;
    }
    #endregion

    #region
    //调用这个方法开启客栈和鸿礼功能
    public void LiPingSwitch(bool mSwitch)
    {
        // Shows the gift and kezhan buttons only when the switch is on and the saved language
        // index is 0 or 6. In every other case it hides both.
        if (mSwitch && (PlayerPrefs.GetInt("language") == 0 || PlayerPrefs.GetInt("language") == 6))
        {
            _instance.giftButton.SetActive(true);
            _instance.kezhanButton.SetActive(true);
        }
        else
        {
            _instance.giftButton.SetActive(false);
            _instance.kezhanButton.SetActive(false);
        }
    }
    #endregion
}
