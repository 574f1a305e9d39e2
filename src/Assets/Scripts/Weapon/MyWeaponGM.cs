/*
 * Manages the player's weapon inventory and the hold-to-draw loop that turns spent hunhuo into new
 * weapons. Awake loads the saved list from ObscuredPrefs, or builds 18 starter weapons with one
 * per role slot, and inventory changes go back through mSaveWeapons under the same key. In the
 * draw menu, OnMouseButonDown and OnMouseButonUp toggle isClickTimer. While it is set, Update
 * drains GameSetting.hunhuonum into reduceHunHuoNum and flies weapon models; on release it opens a
 * page of up to three choices. AddWeapon turns the spent amount into a score through
 * JudgeWeaponScore and CreatWeapon. Equipping takes two steps: OnClickEquipWeapon caches myWeapon
 * for a preview, then SetEquipWeapon binds it to the roleNum slot.
 */
using SuperScrollView;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using Random = UnityEngine.Random;
public class MyWeaponGM : MonoBehaviour {
  /// <summary>
  /// Assigned in Awake without any check, so the last instance to wake replaces it; Update and
  /// other methods here also read state through it.
  /// </summary>
  public   static MyWeaponGM _instance;
    //游戏中武器预制体
    public List<GameObject> weaponsModel;

    /// <summary>
    /// Full inventory that mSaveWeapons serializes. InitWeapon replaces it with the loaded list.
    /// AddWeapon, UpdateVersionAddRoleWeapon and OnDestorWeaponOk add or remove entries.
    /// </summary>
    public List<MyWeapon> myWeapons;
    //当前选中的武器
    public GameObject selectWeapon;

    /// <summary>
    /// Used throughout for the draw page, the property panels, the scroll view refresh and the
    /// score-to-color mapping.
    /// </summary>
    public weaponUiManager weaponuiManager;
    /// <summary>
    /// Equipped weapon per role slot: 18 entries, indexed both by PutOnID and by roleNum. It is
    /// rebuilt from the isPutOn flags on load, and a null entry means that slot has nothing
    /// equipped.
    /// </summary>
    public MyWeapon[] roleWeapon;
    //角色类型
    public int roleNum;
    /// <summary>
    /// UI rows for inventory weapons. Equip, delete and marker code walk this list to clear or read
    /// their yiXuanZhong and yizhuangbei markers.
    /// </summary>
    public List<weaponItem> weaponItems;
    /// <summary>
    /// Gates Update, so the hold-to-draw loop and the release handling run only while this is true.
    /// OnClickEquipWeapon also refreshes the draw page's equipped panel only then.
    /// </summary>
    public bool isZhaoYuMenu;
    /// <summary>
    /// Running total of hunhuo spent across holds, loaded from PlayerPrefs in Start and written
    /// back by AddWeapon. When a draw has not reached the 100000 cap itself but this total has,
    /// AddWeapon forces a top score and resets it to 0.
    /// </summary>
    private int lastReduceHunHuo;
    /// <summary>
    /// Weapon picked by the last OnClickEquipWeapon call; SetEquipWeapon returns without doing
    /// anything while it is null.
    /// </summary>
    MyWeapon myWeapon;
    /// <summary>
    /// Skin mounts for roles 0–3, 12 and 15, which hold the single bairenWeapon object;
    /// OnClickEquipWeapon reparents it under one of them.
    /// </summary>
    public bairen bairenWeaponPos;
    /// <summary>
    /// Left and right mount pairs for roles 4–7, 13 and 16, which carry two weapon objects.
    /// </summary>
    public daokuang daokuangWeaponPos;
    /// <summary>
    /// Left and right mount pairs for roles 8–11, 14 and 17.
    /// </summary>
    public xueji xuejiWeaponPos;
    /// <summary>
    /// Animator parameters driven here: the float "timer" carries the hold time, the bool "click"
    /// is true while held, and the trigger "isxiquok" fires on each weapon flight.
    /// </summary>
    public Animator handAnimator;
    /// <summary>
    /// xiQuTeXiao is shown while hunhuo drains and is hidden on every frame without a hold.
    /// xiQuEndTeXiao's particle plays 0.2 s after each flight.
    /// </summary>
    public GameObject xiQuTeXiao, xiQuEndTeXiao, Hand, Weapon;

    /// <summary>
    /// Serializable so Unity lists these mount references in the Inspector; each field is one
    /// skin's attach point for bairenWeapon.
    /// </summary>
    [System.Serializable]
    public class bairen
    {
        public GameObject bairen_bairenSkin;
        public GameObject bairen_wumianSkin;
        public GameObject bairen_baijiSkin;
        public GameObject bairen_zilongSkin;
        public GameObject bairen_guiRenSkin;
        public GameObject bairen_shenChaSkin;
        public GameObject bairenWeapon;

    }
    /// <summary>
    /// Each daokuang skin has a left and a right attach point, matched with daokuangWeaponLeft and
    /// daokuangWeaponRight.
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
        public GameObject daokuangWeaponLeft;
        public GameObject daokuangWeaponRight;
    }
    /// <summary>
    /// Same left/right layout as daokuang, for the xueji weapon pair.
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
    /// The list must exist before InitWeapon, because its first-run path adds to it; the load path
    /// then replaces it with the deserialized list.
    /// </summary>
    private void Awake()
    {
    
        _instance = this;
        myWeapons = new List<MyWeapon>();
        
         InitWeapon();
        
    }
    /// <summary>
    /// Runs nine simulations of 1000 draws each through OnTest1 for log output only, then restores
    /// the persisted spend total. The simulations change no weapon or hunhuo state, but they do
    /// advance Unity's random sequence.
    /// </summary>
    void Start()
    {
        OnTest1(500, 1000);
        OnTest1(1200, 1000);
        OnTest1(5000, 1000);
        OnTest1(10000, 1000);
        OnTest1(30001, 1000);
        OnTest1(40000, 1000);
        OnTest1(50001, 1000);
        OnTest1(59000, 1000);
        OnTest1(100000, 1000);
        // A missing key reads as 0, so a first run starts the total from zero.
        lastReduceHunHuo = PlayerPrefs.GetInt("lastReduceHunHuo");
    }
    /// <summary>
    /// Set true by OnMouseButonDown and false by OnMouseButonUp; Update drains hunhuo only while it
    /// is true.
    /// </summary>
    bool isClickTimer;
    /// <summary>
    /// Seconds the current hold has lasted; it is reset to 0 on every frame without a hold.
    /// </summary>
    float clickTimer;
    /// <summary>
    /// Seconds since the last weapon model flew, which spaces flights at least 0.7 s apart.
    /// </summary>
    float weaponflyTime;
    /// <summary>
    /// Set once at least one model has flown during the hold. On release it makes Update open the
    /// choice page instead of refunding.
    /// </summary>
    bool isXiQuSucceed;
    /// <summary>
    /// 每消耗一个魂火武器降一点档次
    /// </summary>
    int reduceHunHuoNum;
    /// <summary>
    /// 一次消耗魂火数量 点击时赋值为false 释放时赋值为true
    /// </summary>
    bool reduceHunHuoBool;
    /// <summary>
    /// Choice slots on the select page. AddWeapon reads the weaponShowType digit from the name of
    /// the selected slot's second child.
    /// </summary>
    public List<GameObject> selectWeapons;
    public Material weaponTrailMaterial;
    /// <summary>
    /// Effects moved under the equipped weapon: index 0 serves roles using bairenWeapon, 1 and 2
    /// the daokuang left/right pair, and 3 and 4 the xueji pair.
    /// </summary>
    public GameObject[] weaponEffects;
    /// <summary>
    /// Per frame in the draw menu: while held, charge hunhuo and launch flights; when not held,
    /// either open the choice page after a successful hold or refund an unrewarded one.
    /// </summary>
    void Update()
    {
        if (_instance.isZhaoYuMenu)
        {
            if (isClickTimer)
            {
                // At 0 hunhuo the timers stop advancing, so nothing further is charged and no more
                // models fly until release.
                if (GameSetting.hunhuonum > 0)
                {
                    clickTimer += Time.deltaTime;
                    weaponflyTime += Time.deltaTime;
                    handAnimator.SetFloat("timer",clickTimer);
                    Debug.Log(clickTimer);
                    weaponuiManager.hunhuoAnima.SetActive(true);
                    weaponuiManager.hunhuoAnima.GetComponent<Animator>().SetTrigger("hunhuoShake");
                    // Nothing is charged before 0.8 s. The spend cap sits just under 100000, and
                    // reaching it ends the hold.
                    if (clickTimer > 0.8f)
                    {
                        if (reduceHunHuoNum < 99999)
                        {
                            xiQuTeXiao.SetActive(true);
                            // The cast binds before the multiply, so the cost per frame is 4 times
                            // the whole seconds held. That is 0 below 1 s, 4 per frame from 1 s to
                            // 2 s, and 8 from 2 s to 3 s. At 60 frames a second this comes to 240
                            // and then 480 hunhuo per second.
                            GameSetting.hunhuonum -= (int)clickTimer * 4;
                            reduceHunHuoNum += (int)clickTimer * 4;
                            lastReduceHunHuo += (int)clickTimer * 4;

                            // Only the balance is clamped at 0; the two counters above keep the
                            // full per-frame charge.
                            if (GameSetting.hunhuonum <= 0)
                            {
                                GameSetting.hunhuonum = 0;
                            }
                        }
                        else
                        {
                            // The overshoot past 99999 is returned and the counter is pinned.
                            // Example: at 100007 spent, 8 goes back and the counter becomes
                            // exactly 100000, the value AddWeapon treats as a guaranteed top
                            // score.
                            if (reduceHunHuoNum - 99999> 0)
                            {
                                GameSetting.hunhuonum += (reduceHunHuoNum- 99999);
                                
                            }
                            reduceHunHuoNum = 100000;
                            // Ends the hold as if released, so the next frame takes the release
                            // branch.
                            OnMouseButonUp();
                        }
                    }
                    
                    // A flight needs the hold past 0.8 s, 0.7 s since the last flight and more
                    // than 200 spent. At 4 per frame from the 1 s mark, passing 200 takes 51
                    // frames, so the first flight comes near 1.85 s at 60 fps.
                    if (clickTimer > 0.8f && weaponflyTime > 0.7f && reduceHunHuoNum>200)
                    {
                        
                         // Index 0 is never drawn. If the drawn model is already in hand, one
                         // redraw is made from the indices after it, or from 1 to Count-2 when it
                         // was the last; the redraw is used as it is.
                         int weaponIndex = Random.Range(1, weaponsModel.Count);
                        if (weaponsModel[weaponIndex].GetComponent<weaponMove>().ishand)
                        {
                            if (weaponIndex == weaponsModel.Count - 1)
                            {
                                weaponIndex = Random.Range(1, weaponsModel.Count - 1);
                            }
                            else
                            {
                                weaponIndex = Random.Range(weaponIndex + 1, weaponsModel.Count);
                            }

                        }
                        // Setting ishand lets weaponMove animate the model and puts it into the
                        // candidate list built on release.
                        weaponsModel[weaponIndex].SetActive(true);
                        weaponsModel[weaponIndex].GetComponent<weaponMove>().enabled = true;
                        weaponsModel[weaponIndex].GetComponent<weaponMove>().ishand = true;
                       
                        
                        handAnimator.SetTrigger("isxiquok");
                        // The end particle and a random pickup sound play 0.2 s after the flight
                        // starts.
                        StartCoroutine(DelayedPlayParticle(xiQuEndTeXiao.GetComponent<ParticleSystem>(), 0.2f));
                        weaponflyTime = 0;
                        isXiQuSucceed = true;
                    }
                }
            }
            else
            {
                // Runs on every frame without a hold, resetting the animation timer and hiding the
                // drain effects.
                clickTimer = 0;
                handAnimator.SetFloat("timer",clickTimer);
                xiQuTeXiao.SetActive(false);
                weaponuiManager.hunhuoAnima.SetActive(false);
                if (isXiQuSucceed)
                {
                    // Candidates are all models whose ishand is set.
                    List<GameObject> selectWeaponGameObjects = new List<GameObject>();
                    for (int i = 0; i < weaponsModel.Count; i++)
                    {
                        if (weaponsModel[i].GetComponent<weaponMove>().ishand)
                        {
                            selectWeaponGameObjects.Add(weaponsModel[i]);
                        }
                    }
                    // With more than three candidates, three distinct positions are picked in
                    // increasing order. Each draw's upper bound leaves room for the draws still to
                    // come, and a draw equal to the previous pick is redrawn above it. Example
                    // with 5 candidates: first from 0..2, where 0 is redrawn to 1..2, say 1;
                    // second from 1..3, where 1 is redrawn to 2..3, say 2; third from 2..4, where
                    // 2 is redrawn to 3..4.
                    if (selectWeaponGameObjects.Count > 3)
                    {
                        int lastSelectWeaponNum = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            //每次往后取，给后面要取的留出位置，三把不重复
                            int selectWeaponNum = Random.Range(lastSelectWeaponNum, selectWeaponGameObjects.Count - 2 + i);
                            if (selectWeaponNum == lastSelectWeaponNum)
                            {
                                if (lastSelectWeaponNum == selectWeaponGameObjects.Count - 1)
                                {
                                    selectWeaponNum = Random.Range(0, selectWeaponGameObjects.Count - 1);
                                }
                                else
                                {
                                    selectWeaponNum = Random.Range(lastSelectWeaponNum + 1, selectWeaponGameObjects.Count - 2 + i);
                                }

                            }
                            lastSelectWeaponNum = selectWeaponNum;
                            weaponuiManager.UpdateSelectWeaponPage(selectWeaponGameObjects[selectWeaponNum].GetComponent<weaponMove>().weaponId,
                                selectWeaponGameObjects[selectWeaponNum].GetComponent<weaponMove>().weaponType);
                        }
                    }
                    else
                    {
                        // With three or fewer candidates, every one is offered.
                        for (int i = 0; i < selectWeaponGameObjects.Count; i++)
                        {
                            weaponuiManager.UpdateSelectWeaponPage(selectWeaponGameObjects[i].GetComponent<weaponMove>().weaponId,
                                selectWeaponGameObjects[i].GetComponent<weaponMove>().weaponType);
                        }
                    }
                    weaponuiManager.OpenSelectWeaponPage();
                    isXiQuSucceed = false;
                    // Marks the spend as committed so the refund branch skips it; reduceHunHuoNum
                    // keeps its value for the AddWeapon call that follows the choice.
                    reduceHunHuoBool = true;
                    // Writes the reduced balance into the user record and saves it right away.
                    loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
                    loadscence.mSaveUser(true);
                }
         
                else if (!reduceHunHuoBool)
                {
                    
                    // A hold that ended with no flight returns everything it drained. The counter
                    // then drops to 0, so later idle frames add nothing.
                    GameSetting.hunhuonum += reduceHunHuoNum;
                    reduceHunHuoNum = 0;
                }
            }

        }
    }
    /// <summary>
    /// Started from Update. After the delay it plays the particle and one of the first three
    /// au_XiDaoBinQi sources, chosen at random.
    /// </summary>
    public IEnumerator DelayedPlayParticle(ParticleSystem particle,float second)
    {
        yield return new WaitForSeconds(second);
        particle.Play();
        Uimanager._instance.au_XiDaoBinQi[Random.Range(0, 3)].Play();
    }

    /// <summary>
    /// Fills roleWeapon and myWeapons, either with starters or from the saved JSON; Awake calls it
    /// before anything reads roleWeapon.
    /// </summary>
    public void InitWeapon()
    {
        
        // A missing or empty save counts as a first run: one locked, equipped starter is created
        // for each of the 18 role slots.
        if (ObscuredPrefs.GetString("myWeapos6", string.Empty) == string.Empty)
        {
            roleWeapon = new MyWeapon[18];
            for (int i = 0; i < 18; i++)
            {
                {
                    // Score 5 always gives three stats in CreatWeapon, so combo and hit damage are
                    // 0. Attack, crit and crit damage are then overwritten with the fixed base
                    // values.
                    MyWeapon myWeapon = CreatWeapon(5);
                    myWeapon.WeaponAtk = 50;
                    myWeapon.WeaponCrit = 0.05f;
                    myWeapon.WeaponCritAtk = 1.1f;
                    // Slots 0–3 are WeaponType 0, 4–7 type 1 and 8–11 type 2. Each slot gets an
                    // icon, and some get a weaponShowType, which InitWeaponMode uses as the child
                    // to show.
                    if (i >= 0 && i <= 3)
                    {
                        myWeapon.WeaponType = 0;
                        switch (i)
                        {
                            case 0:
                                myWeapon.icon = 1;
                                break;
                            case 1:
                                myWeapon.icon = 1;
                                myWeapon.weaponShowType = 1;
                                break;
                            case 2:
                                myWeapon.icon = 0;
                                break;
                            case 3:
                                myWeapon.icon = 2;
                                break;
                            default:
                                myWeapon.icon = 0;
                                break;
                        }
                    }
                    if (i >= 4 && i <= 7)
                    {
                        myWeapon.WeaponType = 1;
                        switch (i)
                        {
                            case 4:
                                myWeapon.icon = 3;
                                break;
                            case 5:
                                myWeapon.icon = 3;
                                myWeapon.weaponShowType = 1;
                                break;
                            case 6:
                                myWeapon.icon = 4;
                                break;
                            case 7:
                                myWeapon.icon = 5;
                                break;
                            default:
                                myWeapon.icon = 3;
                                break;
                        }
                    }
                    if (i >= 8 && i <= 11)
                    {
                        myWeapon.WeaponType = 2;
                        switch (i)
                        {
                            case 8:
                                myWeapon.icon = 8;
                                break;
                            case 9:
                                myWeapon.icon = 6;
                                break;
                            case 10:
                                myWeapon.icon = 7;
                                break;
                            case 11:
                                myWeapon.icon = 8;
                                myWeapon.weaponShowType = 1;
                                break;
                            default:
                                myWeapon.icon = 6;
                                break;
                        }
                    }

                    // Slots 12–17 cycle through types 0, 1, 2, 0, 1, 2 and match
                    // UpdateVersionAddRoleWeapon value for value, so new saves and upgraded saves
                    // end up alike.
                    if (i == 12)
                    {
                        myWeapon.WeaponType = 0;
                        myWeapon.icon = 1;
                        myWeapon.weaponShowType = 2;
                    }
                    if (i == 13)
                    {
                        myWeapon.WeaponType = 1;
                        myWeapon.icon = 4;
                        myWeapon.weaponShowType = 2;
                    }
                    if (i == 14)
                    {
                        myWeapon.WeaponType = 2;
                        myWeapon.icon = 7;
                        myWeapon.weaponShowType = 3;
                    }
                    if (i == 15)
                    {
                        myWeapon.WeaponType = 0;
                        myWeapon.icon = 0;
                        myWeapon.weaponShowType = 2;
                    }
                    if (i == 16)
                    {
                        myWeapon.WeaponType = 1;
                        myWeapon.icon = 4;
                        myWeapon.weaponShowType =3;
                    }
                    if (i == 17)
                    {
                        myWeapon.WeaponType = 2;
                        myWeapon.icon = 6;
                        myWeapon.weaponShowType = 2;
                    }

                    // Each starter is equipped in its own slot, so PutOnID equals the loop index.
                    myWeapon.isPutOn = true;
                    myWeapon.PutOnID = i;
                    myWeapon.islock = true;
                    roleWeapon[i] = myWeapon;

                    Debug.Log(myWeapon.WeaponType + "   myWeapon.WeaponType");
                    myWeapons.Add(myWeapon);
                }
            }
            mSaveWeapons();
        }
        else
        {
            // Loaded weapons are placed in roleWeapon by PutOnID; when two share a slot, the later
            // one in the list wins.
            myWeapons = JsonMapper.ToObject<List<MyWeapon>>(ObscuredPrefs.GetString("myWeapos6"));
            roleWeapon = new MyWeapon[18];
           
            for (int i = 0; i < myWeapons.Count; i++)
            {
                if (myWeapons[i].isPutOn)
                {
                    roleWeapon[myWeapons[i].PutOnID] = myWeapons[i];
                }
            }
            // Older saves may lack slots 12–17; this fills them in.
            UpdateVersionAddRole();
        }
    }
    /// <summary>
    /// 后续角色添加，对应角色添加武器
    /// </summary>
    public void UpdateVersionAddRole()
    {
        // Only slot 17 is checked. If it is empty, starters for all six slots 12–17 are added,
        // each overwriting whatever roleWeapon held in its slot.
        if (roleWeapon[17] == null)
        {
            UpdateVersionAddRoleWeapon(12);
            UpdateVersionAddRoleWeapon(13);
            UpdateVersionAddRoleWeapon(14);
            UpdateVersionAddRoleWeapon(15);
            UpdateVersionAddRoleWeapon(16);
            UpdateVersionAddRoleWeapon(17);
        }
    }
    /// <summary>
    /// Creates the starter for one of slots 12–17 with the same values InitWeapon uses, equips it
    /// there and saves. Saving happens once per call, so six times in a full upgrade.
    /// </summary>
    public void UpdateVersionAddRoleWeapon(int role)
    {
        MyWeapon myWeapon = CreatWeapon(5);
        myWeapon.WeaponAtk = 50;
        myWeapon.WeaponCrit = 0.05f;
        myWeapon.WeaponCritAtk = 1.1f;
        if (role == 12)
        {
            myWeapon.WeaponType = 0;
            myWeapon.icon = 1;
            myWeapon.weaponShowType = 2;
        }
        if (role == 13)
        {
            myWeapon.WeaponType = 1;
            myWeapon.icon = 4;
            myWeapon.weaponShowType = 2;
        }
        if (role == 14)
        {
            myWeapon.WeaponType = 2;
            myWeapon.icon = 7;
            myWeapon.weaponShowType = 3;
        }
        if (role == 15)
        {
            myWeapon.WeaponType = 0;
            myWeapon.icon = 0;
            myWeapon.weaponShowType = 2;
        }
        if (role == 16)
        {
            myWeapon.WeaponType = 1;
            myWeapon.icon = 4;
            myWeapon.weaponShowType = 3;
        }
        if (role == 17)
        {
            myWeapon.WeaponType = 2;
            myWeapon.icon = 6;
            myWeapon.weaponShowType = 2;
        }

        myWeapon.isPutOn = true;
        myWeapon.PutOnID = role;
        myWeapon.islock = true;
        roleWeapon[role] = myWeapon;
        myWeapons.Add(myWeapon);
        mSaveWeapons();
    }
    /// <summary>
    /// Creates the weapon chosen on the select page. weaponType is an icon number 0–8: groups of
    /// three map to WeaponType 0, 1 and 2, and any other value leaves type 0. The score depends on
    /// how much hunhuo this hold spent.
    /// </summary>
    public void AddWeapon(int weaponType, int id)
    {
        int weaponScore = 1;
        int WeaponType = 0;
        if (weaponType >= 0 && weaponType <= 2)
        {
            WeaponType = 0;
        }
        if (weaponType >= 3 && weaponType <= 5)
        {
            WeaponType = 1;
        }
        if (weaponType >= 6 && weaponType <= 8)
        {
            WeaponType = 2;
        }
        // Each of these is passed one position later into JudgeWeaponScore, with 100 in the first
        // slot. So green sets the 31–60 threshold, blue 61–80, magenta 81–95 and yellow 96–100.
        float chanceBoost = 0;
        int green = 80;
        int blue = 50;
        int magenta = 20;
        int yellow = 10;
        // Up to 10000 spent, thresholds are scaled by spent/10000 + 0.1, after the spend is raised
        // to at least 2000 (this writes the field). Example at 2000: a factor of 0.3 gives 24, 15,
        // 6 and 3, so a 96–100 score has a 3% chance and 81–95 another 3%. At 10000 the factor is
        // 1.1, giving 88, 55, 22 and 11.
        if (reduceHunHuoNum >= 0 && reduceHunHuoNum <= 10000)
            {
                if (reduceHunHuoNum<2000)
                {
                    reduceHunHuoNum = 2000;
                }
                chanceBoost = reduceHunHuoNum / 10000f+0.1f;
                weaponScore = JudgeWeaponScore(100, green * chanceBoost, blue * chanceBoost, magenta * chanceBoost, yellow * chanceBoost);
            }
            else if (reduceHunHuoNum > 10000 && reduceHunHuoNum <= 30000)
            {
                // Above 10000 the boost is added rather than multiplied: spent/30000*7 runs from
                // about 2.33 just past 10000 to 7 at 30000, giving thresholds 87, 57, 27 and 17.
                chanceBoost = reduceHunHuoNum / 30000f * 7;
                weaponScore = JudgeWeaponScore(100, green + chanceBoost, blue + chanceBoost, magenta + chanceBoost, yellow + chanceBoost);
            }
            else if (reduceHunHuoNum > 30000 && reduceHunHuoNum <= 50000)
            {
                // spent/50000*14 reaches 14 at 50000, giving thresholds 94, 64, 34 and 24.
                chanceBoost = reduceHunHuoNum / 50000f * 7 * 2;
                weaponScore = JudgeWeaponScore(100, green + chanceBoost, blue + chanceBoost, magenta + chanceBoost, yellow + chanceBoost);
            }
            else if (reduceHunHuoNum > 50000)
            {
                // spent/100000*21 is about 21 near the cap. The lowest threshold is then about
                // 101, above any roll, so every draw scores at least 31.
                chanceBoost = reduceHunHuoNum / 100000f * 7 * 3;
                weaponScore = JudgeWeaponScore(100, green + chanceBoost, blue + chanceBoost, magenta + chanceBoost, yellow + chanceBoost);
            }
        
        
        // A hold pinned at 100000 forces 100; otherwise a spend total of 100000 or more forces 100
        // and resets that total.
        if (reduceHunHuoNum >= 100000)
        {
         weaponScore = 100;
        }
        else if (lastReduceHunHuo >= 100000)
        {
            weaponScore = 100;
            lastReduceHunHuo = 0;
        }
        // The spend total is saved on every draw, reset or not.
        PlayerPrefs.SetInt("lastReduceHunHuo", lastReduceHunHuo);
        // Scores of 99 or 100 are rerolled to 95–100, since Range's integer maximum is exclusive,
        // so even a forced 100 can come out as 95.
        if (weaponScore >= 99)
        {
            weaponScore = Random.Range(95, 101);
        }
        // CreatWeapon picks a random icon; the icon and type are replaced with the chosen ones
        // below.
        MyWeapon newWeapon = CreatWeapon(weaponScore);
        
        newWeapon.WeaponType = WeaponType;
        newWeapon.icon = weaponType;
        newWeapon.WeaponId = id;
        newWeapon.isNew = true;
        // The selected slot's second child name carries a digit eight characters from its end, and
        // that digit minus one becomes weaponShowType. int.Parse throws if that character is not a
        // digit, and if several slots are selected, the last one wins.
        for (int i = 0; i < _instance.selectWeapons.Count; i++)
        {
            if (_instance.selectWeapons[i].GetComponent<weaponSelectUi>().isSelect)
            {
                string text = _instance.selectWeapons[i].transform.GetChild(1).name;
                    Debug.Log(text.Substring(text.Length - 8, 1));
                    newWeapon.weaponShowType = int.Parse(text.Substring(text.Length - 8, 1))-1;
            }
        }
        myWeapons.Add(newWeapon);
        // Refreshes the scroll view so the new weapon appears, then saves.
        weaponuiManager.LeftToRightDemoScript.UpdateData();
        mSaveWeapons();
        
    }

    /// <summary>
    /// Rolls 0–100 once and tests the thresholds in order; each passing test overrides the one
    /// before, so the smallest threshold above the roll decides. The bands are: under green 5–30,
    /// blue 31–60, magenta 61–80, yellow 81–95, red 96–100, and a roll not under green keeps 5.
    /// Example: with thresholds 100, 24, 15, 6, 3, a roll of 10 passes the first three and fails
    /// the last two, giving 61–80.
    /// </summary>
    public int JudgeWeaponScore(float green, float blue, float magenta, float yellow, float red)
    {
       
        var randNum = Random.Range(0f, 100f);
        int weaponScore = 5;
        if (randNum < green)
        {
            weaponScore = Random.Range(5, 31);
        }
        if (randNum < blue)
        {
            weaponScore = Random.Range(31, 61);
        }
        if (randNum < magenta)
        {
            weaponScore = Random.Range(61, 81);
        }
        if (randNum < yellow)
        {
            weaponScore =Random.Range(81, 96);
        }
        if (randNum < red)
        {
            weaponScore = Random.Range(96, 101);
        }
        return weaponScore;
    }


    /// <summary>
    /// Logs the stats currently applied to GameSetting.
    /// </summary>
    public void DebugWeapon()
    {
        Debug.Log("************************************");
        Debug.Log("伤害:" + GameSetting.weaponAtk);
        Debug.Log("暴击率:" + GameSetting.weaponCrit);
        Debug.Log("暴击伤害:" + GameSetting.weaponCritAtk);
        Debug.Log("连击伤害:" + GameSetting.weaponComboAtk);
        Debug.Log("百击伤害:" + GameSetting.weapon100Atk);
        Debug.Log("千击伤害:" + GameSetting.weapon1000Atk);
        Debug.Log("************************************");
    }

    /// <summary>
    /// 跌倒武器
    /// </summary>
    public MyWeapon CreatWeapon(int score)
    {
        // The score sets both how many stats the weapon gets and its attack band. Each stat is
        // then drawn between score% and 100.1% of its range.
        int atkMin = 50;
        int critMin = 0;
        float critAtkMin = 1.1f;
        float comboAtkMin =  1.1f;
        float m100AtkMin = 10;
        float m1000AtkMin =100;
        int atkMax =300;
        float critMax = 0.30f;
        float critAtkMax = 2.0f;
        float comboAtkMax = 1.50f;
        float m100AtkMax = 20;
        float m1000AtkMax = 200;
        int atk = 0;
        float crit = 0;
        float critAtk = 0;
        float comboAtk = 0;
        float m100Atk = 0;
        float m1000Atk = 0;

        // Starts at three stats, and each later check can raise the count on its own: a score over
        // 30 gives 4, over 50 gives 5 and over 70 gives 6. Below those, a roll of 0–100 at or
        // under 40, 20 or 10 (41, 21 or 11 chances in 101) grants the step when the score is at
        // least 20, over 40 or over 60. Example: score 45 always has 4, gets 5 with 21 in 101 and
        // never gets 6.
        int propertyNum = 3;

        if (UnityEngine.Random.Range(0, 101) <= 40 && score >= 20|| score > 30)
        {
            propertyNum = 4;
        }
        if (UnityEngine.Random.Range(0, 101) <= 20 && score > 40 || score > 50)
        {
            propertyNum = 5;
        }
        if (UnityEngine.Random.Range(0, 101) <= 10 && score > 60 || score > 70)
        {
            propertyNum = 6;
        }
        Debug.Log("currentPropertyNum= "+ propertyNum);
        //确定初始属性
        if (score >= 1 && score <= 30)
        {
            // Attack bands by score: 1–30 gives 50–200, 31–60 gives 70–220, 61–80 gives 90–240,
            // 81–95 gives 110–260 and 96–100 gives 130–300. Any other score keeps 50–300.
            atkMax = 200;
        
        }
        else if (score >= 31 && score <= 60)
        {
            atkMin = 70;
            atkMax = 220;
          
        }
        else if (score >= 61 && score <= 80)
        {
            atkMin = 90;
            atkMax = 240;
   
        }
        else if (score >= 81 && score <= 95)
        {
            atkMin = 110;
            atkMax = 260;
        
        }
        else if (score >= 96 && score <= 100)
        {
            atkMin = 130;
            atkMax = 300;
      
        }

        

        // Each stat takes its own roll r in [score, 100.1] and becomes min + (max - min) * r /
        // 100, so a higher score narrows results toward the maximum; stats beyond the count stay
        // 0. Attack truncates r first and uses integer math: score 5 with r = 50.7 gives 50 +
        // 150*50/100 = 125. Float stats can pass their maximum slightly; crit, for example, can
        // reach 0.3003.
        if (propertyNum == 3)
        {
            atk = atkMin + (atkMax - atkMin) * (int)UnityEngine.Random.Range(score, 100.1f) / 100;
            crit = critMin + (critMax - critMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            critAtk = critAtkMin + (critAtkMax - critAtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            comboAtk = 0;
            m100Atk = 0;
            m1000Atk = 0;

        }
        else if (propertyNum == 4)
        {
            atk = atkMin + (atkMax - atkMin) * (int)UnityEngine.Random.Range(score, 100.1f) / 100;
            crit = critMin + (critMax - critMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            critAtk = critAtkMin + (critAtkMax - critAtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            comboAtk = comboAtkMin + (comboAtkMax - comboAtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            m100Atk = 0;
            m1000Atk = 0;
        }
        else if (propertyNum == 5)
        {
            atk = atkMin + (atkMax - atkMin) * (int)UnityEngine.Random.Range(score, 100.1f) / 100;
            crit = critMin + (critMax - critMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            critAtk = critAtkMin + (critAtkMax - critAtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            comboAtk = comboAtkMin + (comboAtkMax - comboAtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            m100Atk = m100AtkMin + (m100AtkMax - m100AtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            m1000Atk = 0;
        }
        else if (propertyNum == 6)
        {
            atk = atkMin + (atkMax - atkMin) * (int)UnityEngine.Random.Range(score, 100.1f) / 100;
            crit = critMin + (critMax - critMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            critAtk = critAtkMin + (critAtkMax - critAtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            comboAtk = comboAtkMin + (comboAtkMax - comboAtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            m100Atk = m100AtkMin + (m100AtkMax - m100AtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
            m1000Atk = m1000AtkMin + (m1000AtkMax - m1000AtkMin) * UnityEngine.Random.Range(score, 100.1f) / 100;
        }




        // index picks the icon group: 0 gives icons 0–2, 1 gives 3–5 and 2 gives 6–8. It is also
        // passed to the constructor.
        int index = UnityEngine.Random.Range(0, 3);
        MyWeapon myWeapon = new MyWeapon("冷月", 0, index, atk, crit, critAtk, comboAtk, m100Atk, m1000Atk, score);

        if (index == 0)
        {

            myWeapon.icon = UnityEngine.Random.Range(0, 3);

        }
        else if (index == 1)
        {

            myWeapon.icon = UnityEngine.Random.Range(3, 6);

        }
        else if (index == 2)
        {
            myWeapon.icon = UnityEngine.Random.Range(6, 9);

        }

        return myWeapon;
    }

    public void ClearYiXuanZhong()
    {
        // Hides the selection marker on every row before a new one is shown.
        for (int i = 0; i < weaponItems.Count; i++)
        {
            weaponItems[i].yiXuanZhong.SetActive(false);
        }
    }
    /// <summary>
    /// 点击装备武器 抽武器界面
    /// </summary>
    public void OnClickEquipWeapon()
    {
        
        // Marks the clicked row and caches its weapon in myWeapon for SetEquipWeapon. The overload
        // gets isSelect true, so this previews only and leaves GameSetting untouched.
        ClearYiXuanZhong();
        selectWeapon.GetComponent<weaponItem>().yiXuanZhong.SetActive(true);
        myWeapon = selectWeapon.GetComponent<weaponItem>().MyWeapon;
        // main is the ParticleSystem's MainModule, and setting startColor through it changes the
        // live system. The row marker takes the same color at 40% alpha.
        var main = weaponuiManager.yiXuanZhongScoreParticle.main;
        main.startColor = selectWeapon.GetComponent<weaponItem>().mIcon.color;
        weaponuiManager.yiXuanZhongScoreParticle.gameObject.SetActive(true);
        selectWeapon.GetComponent<weaponItem>().yiXuanZhong.GetComponent<Image>().color =
           new Color(main.startColor.color.r, main.startColor.color.g, main.startColor.color.b, 0.4f);
        OnClickEquipWeapon(myWeapon, true);
        // In the draw menu, the equipped panel and the model preview page are refreshed as well.
        if (isZhaoYuMenu)
        {
            weaponuiManager.SetWeaponProperty(myWeapon);
            weaponuiManager.yiZhuangBeiImage.sprite = selectWeapon.GetComponent<weaponItem>().mIcon.sprite;
            weaponuiManager.yiZhuangBeiImage.color = selectWeapon.GetComponent<weaponItem>().mIcon.color;
            var main2 = weaponuiManager.yiZhuangBeiScoreParticle.main;
            main2.startColor = selectWeapon.GetComponent<weaponItem>().mIcon.color;
            weaponuiManager.yiZhuangBeiScoreParticle.gameObject.SetActive(true);
            weaponuiManager.showWeaponModelPage.SetActive(true);
            weaponuiManager.showWeaponModelPage.transform.GetChild(0).GetComponent<weaponSelectUi>().
                InitModel(myWeapon.WeaponId, myWeapon.icon,false);
        }

    }
    //单人机武器显示
    public void OnClickEquipWeapon(MyWeapon myWeapon, bool isSelect)//显示武器
    {
        // Updates the comparison panel, applies stats to GameSetting only when isSelect is false,
        // then mounts and shows the weapon objects for roleNum. A roleNum outside 0–17 mounts and
        // shows nothing.
        Color showColor = weaponuiManager.SetImageColor(myWeapon.WeaponScore);
        Debug.Log("MyWeapon= " + myWeapon.WeaponAtk);
        weaponuiManager.SetInsteadWeaponProperty(myWeapon);

        if (!isSelect)
        {
            GameSetting.SetWeapon(myWeapon);           //当前装备武器属性影响游戏内人物
        }
        //武器挂点
        //--------------------------------------
        if (roleNum == 0)
        {
            // Each role reparents its weapon object under its skin's mount and moves the matching
            // effect under the weapon's first child. SetParent keeps the world pose, which is why
            // the local transforms are reset below and in InitWeaponMode.
            bairenWeaponPos.bairenWeapon .transform.SetParent(bairenWeaponPos.bairen_bairenSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));
        }
        else if (roleNum == 1)
        {
            bairenWeaponPos.bairenWeapon.transform.SetParent (bairenWeaponPos.bairen_wumianSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));
        }
        else if (roleNum == 2)
        {
            bairenWeaponPos.bairenWeapon.transform.SetParent (bairenWeaponPos.bairen_baijiSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));
        }
        else if (roleNum == 3)
        {
            bairenWeaponPos.bairenWeapon .transform.SetParent (bairenWeaponPos.bairen_zilongSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));
        }

        else if (roleNum == 4)
        {
            // Dual-weapon roles move both the left and right objects, along with effects 1 and 2.
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_daokuangSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_daokuangSkin_Right.transform);
            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 5)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_tufuSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_tufuSkin_Right.transform);
            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 6)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_sishengSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_sishengSkin_Right.transform);
            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 7)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_xuzhuSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_xuzhuSkin_Right.transform);
            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 8)
        {
            // Roles 8–11 use the xueji pair with effects 3 and 4.
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_xuejiSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_xuejiSkin_Right.transform);
            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 9)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_bailinSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_bailinSkin_Right.transform);
            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 10)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_heiguafuSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_heiguafuSkin_Right.transform);
            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 11)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_sunshangxiangSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_sunshangxiangSkin_Right.transform);
            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));
        }
       
        else if (roleNum == 12)
        {
 
           // Roles 12–17 reuse the three groups: 12 and 15 bairen, 13 and 16 daokuang, 14 and 17
           // xueji.
           bairenWeaponPos.bairenWeapon.transform.SetParent(bairenWeaponPos.bairen_guiRenSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));
        }
        else if (roleNum == 13)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_guiwuSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_guiwuSkin_Right.transform);
            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 14)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_guijiSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_guijiSkin_Right.transform);
            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 15)
        {

          bairenWeaponPos.bairenWeapon .transform.SetParent(bairenWeaponPos.bairen_shenChaSkin.transform);
            weaponEffects[0].transform.SetParent(bairenWeaponPos.bairenWeapon.transform.GetChild(0));
        }
        else if (roleNum == 16)
        {
            daokuangWeaponPos.daokuangWeaponLeft.transform.SetParent(daokuangWeaponPos.daokuang_yuleiSkin_Left.transform);
            daokuangWeaponPos.daokuangWeaponRight.transform.SetParent(daokuangWeaponPos.daokuang_yuleiSkin_Right.transform);
            weaponEffects[1].transform.SetParent(daokuangWeaponPos.daokuangWeaponLeft.transform.GetChild(0));
            weaponEffects[2].transform.SetParent(daokuangWeaponPos.daokuangWeaponRight.transform.GetChild(0));
        }
        else if (roleNum == 17)
        {
            xuejiWeaponPos.xuejiWeaponLeft.transform.SetParent(xuejiWeaponPos.xueji_chuxiSkin_Left.transform);
            xuejiWeaponPos.xuejiWeaponRight.transform.SetParent(xuejiWeaponPos.xueji_chuxiSkin_Right.transform);
            weaponEffects[3].transform.SetParent(xuejiWeaponPos.xuejiWeaponLeft.transform.GetChild(0));
            weaponEffects[4].transform.SetParent(xuejiWeaponPos.xuejiWeaponRight.transform.GetChild(0));
        }
        //----------------------------------------

        //武器初始化
        //---------------------------------
        if (roleNum >= 0 && roleNum <= 3 || roleNum == 12 || roleNum == 15)
        {
           
            // Shows the model and snaps the effect to the origin of the weapon's child. The shared
            // trail material is tinted with the score color, so every weapon using it changes
            // together.
            InitWeaponMode(bairenWeaponPos. bairenWeapon, myWeapon);
            _instance.weaponTrailMaterial.SetColor("_TintColor", _instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore));
            weaponEffects[0].transform.localPosition = Vector3.zero;
            weaponEffects[0].transform.localEulerAngles = Vector3.zero;
            weaponEffects[0].transform.localScale = Vector3.one;
            weaponEffects[0].SetActive(true);
           
        }
         if (roleNum >= 4 && roleNum <= 7 ||roleNum == 13 || roleNum == 16)
        {
            // Both hands get the same model and show type.
            InitWeaponMode(daokuangWeaponPos.daokuangWeaponLeft, myWeapon);
            InitWeaponMode(daokuangWeaponPos.daokuangWeaponRight,myWeapon);
            _instance.weaponTrailMaterial.SetColor("_TintColor", _instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore));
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
            InitWeaponMode(xuejiWeaponPos.xuejiWeaponLeft, myWeapon);
            InitWeaponMode(xuejiWeaponPos.xuejiWeaponRight,myWeapon);
            _instance.weaponTrailMaterial.SetColor("_TintColor", _instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore));
            weaponEffects[3].transform.localPosition = Vector3.zero;
            weaponEffects[4].transform.localPosition = Vector3.zero;
            weaponEffects[3].transform.localEulerAngles = Vector3.zero;
            weaponEffects[3].transform.localScale = Vector3.one;
            weaponEffects[4].transform.localEulerAngles = Vector3.zero;
            weaponEffects[4].transform.localScale = Vector3.one;
            weaponEffects[3].SetActive(true);
            weaponEffects[4].SetActive(true);
        }
        //---------------------------------------
    }
    /// <summary>
    /// Snaps the weapon to its new parent's origin. Under its first child, it enables only the
    /// model for the icon, and inside that model only the child at weaponShowType. Icons 1, 3 and 6
    /// map to model 0; 0, 4 and 7 to model 1; 2, 5 and 8 to model 2; other icons to 0. GetChild
    /// throws if weaponShowType is not below that model's child count.
    /// </summary>
    public void InitWeaponMode(GameObject weapon,MyWeapon myWeapon)
    {
        weapon.transform.localPosition = new Vector3(0, 0, 0);
        weapon.transform.localEulerAngles = new Vector3(0, 0, 0);
        weapon.transform.localScale = new Vector3(1f, 1f, 1f);
        weapon.SetActive(true);
        int modelIndex = 0;
        if (myWeapon.icon == 1 || myWeapon.icon == 3 || myWeapon.icon == 6)
        {
            modelIndex = 0;
        }
        if (myWeapon.icon == 0 || myWeapon.icon == 4 || myWeapon.icon == 7)
        {
            modelIndex = 1;
        }
        if (myWeapon.icon == 2 || myWeapon.icon == 5 || myWeapon.icon == 8)
        {
            modelIndex = 2;
        }
        // Models other than the chosen one are switched off, so only one is ever visible per
        // weapon object.
        for (int i = 0; i < weapon.transform.GetChild(0).childCount; i++)
        {
            if (i == modelIndex)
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
    /// 点击穿戴武器
    /// </summary>
    public void SetEquipWeapon()
    {
        // Needs a prior OnClickEquipWeapon to set myWeapon. The stats go to GameSetting, the
        // weapon moves into the roleNum slot and the previous occupant loses its isPutOn flag.
        if (myWeapon == null|| selectWeapon == null)
        {
            return;
        }
            
        GameSetting.SetWeapon(myWeapon);//当前装备武器属性设置
        weaponuiManager.SetWeaponProperty(myWeapon);//当前武器属性显示
        myWeapon.PutOnID = _instance.roleNum;
        if (roleWeapon[myWeapon.PutOnID] != null)
        {
            roleWeapon[myWeapon.PutOnID].isPutOn = false;//cancel当前装备武器
        }
        
        myWeapon.isPutOn = true;
        roleWeapon[myWeapon.PutOnID] = myWeapon;
        // Clears both markers on every row, then marks only the selected row as equipped.
        for (int i = 0; i < weaponItems.Count; i++)
        {
            weaponItems[i].yizhuangbei.SetActive(false);
            weaponItems[i].yiXuanZhong.SetActive(false);
        }
            selectWeapon.GetComponent<weaponItem>().yizhuangbei.SetActive(true);
        // Saves so the new isPutOn and PutOnID values survive a reload, then updates the panel.
        mSaveWeapons();
        weaponuiManager.yiZhuangBeiImage.sprite = selectWeapon.GetComponent<weaponItem>().mIcon.sprite;
        weaponuiManager.yiZhuangBeiImage.color = selectWeapon.GetComponent<weaponItem>().mIcon.color;
        var main = weaponuiManager.yiZhuangBeiScoreParticle.main;
        main.startColor = selectWeapon.GetComponent<weaponItem>().mIcon.color;
        Uimanager._instance.au_anzhuangfuwen.Play();

    }
    public void ClearWeapons()
    {
        // Empties only the saved list, so the next InitWeapon rebuilds the starters; any
        // mSaveWeapons call before then writes the in-memory list back.
        ObscuredPrefs.SetString("myWeapos6", string.Empty);
    }
    /// <summary>
    /// 点击删除武器
    /// </summary>
    public void OnOpenDestoryWeaponTip()
    {
        weaponuiManager.OpenDestoryWeaponPage();

    }
    /// <summary>
    /// 点击删除武器叉叉
    /// </summary>
    public void OnClosedDestoryWeaponTip()
    {
        weaponuiManager.ClosedDestoryWeaponPage();
        // Also plays the dismantle sound, which OnDestorWeaponOk triggers by calling this method.
        Uimanager._instance.au_ChaiJieBinQi.Play();
    }
    /// <summary>
    /// 删除武器回收魂火
    /// </summary>
    public void OnDestorWeaponOk()
    {
        // Removes the selected row and its weapon from both lists, refreshes the view and saves.
        // roleWeapon is left unchanged.
        OnClosedDestoryWeaponTip();
        weaponuiManager.ClosedWeaponPropertyMenu();
        myfuwen._instance.zhafutexiao.Play();
        weaponItems.Remove(selectWeapon.GetComponent<weaponItem>());
        myWeapons.Remove(selectWeapon.GetComponent<weaponItem>().MyWeapon);
        weaponuiManager.LeftToRightDemoScript.UpdateData();
        mSaveWeapons();

    }

    /// <summary>
    /// 更新抽武器界面右下角装备信息
    /// </summary>
    public void updateYiXuanZhong()
    {
        // Copies the icon of each row marked equipped to the panel; if several are marked, the
        // last in the list wins.
        for (int i = 0; i < weaponItems.Count; i++)
        {
            if (weaponItems[i].yizhuangbei.activeSelf)
            {
                weaponuiManager.yiZhuangBeiImage.sprite = weaponItems[i].mIcon.sprite;
                weaponuiManager.yiZhuangBeiImage.color = weaponItems[i].mIcon.color;
                var main = weaponuiManager.yiZhuangBeiScoreParticle.main;
                main.startColor = weaponItems[i].mIcon.color;
                weaponuiManager.yiZhuangBeiScoreParticle.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 保存数据
    /// </summary>
    public void mSaveWeapons()
    {
        // Serializes the whole list with LitJson under the key InitWeapon reads; call it after any
        // inventory change that should persist.
        ObscuredPrefs.SetString("myWeapos6", JsonMapper.ToJson(myWeapons));
    }

    public void OnMouseButonDown()
    {
        // A hold starts only with more than 200 hunhuo. It resets the spend counter and clears
        // reduceHunHuoBool, so a release with no flight refunds everything.
        if (GameSetting.hunhuonum>200)
        {
            isClickTimer = true;
            reduceHunHuoBool = false;
            reduceHunHuoNum = 0;
            handAnimator.SetBool("click",isClickTimer);
            weaponuiManager.pressStartZY.SetActive(false);
            Uimanager._instance.au_AnZhuXiShou.Play();
            // The hold sound starts silent and fades to full volume over 1 s.
            Uimanager._instance.au_AnZhuXiShou.volume = 0;
            DOTween.To(() => Uimanager._instance.au_AnZhuXiShou.volume, x => Uimanager._instance.au_AnZhuXiShou.volume = x, 1f, 1f);
        }
        else
        {
            // Without enough hunhuo, only the shortage menu opens.
            myfuwen._instance.hunhuobuzuMemu.SetActive(true);
        } 
    }
    public void OnMouseButonUp()
    {
        // Ends the hold, and Update's release branch then grants or refunds. Update also calls
        // this when the spend cap is hit.
        isClickTimer = false;
        handAnimator.SetBool("click", isClickTimer);
        weaponuiManager.pressStartZY.SetActive(true);
        if (Uimanager._instance.au_AnZhuXiShou.isPlaying)
        {
            Uimanager._instance.au_AnZhuXiShou.Stop();
            DOTween.To(() => Uimanager._instance.au_AnZhuXiShou.volume, x => Uimanager._instance.au_AnZhuXiShou.volume = x, 0f, 1f);
        }
        // Stores this hold's spend in PlayerPrefs.
        PlayerPrefs.SetInt("reduceHunHuoNum", reduceHunHuoNum);
    }


    /// <summary>
    /// Uses the same tier math as AddWeapon but skips the 2000 floor, the cap and total override,
    /// and the 99+ reroll; a negative amount returns 0.
    /// </summary>
    public int OnTest(int hunhuoNum)
    {
        int weaponScore = 0;
        float chanceBoost = 0;
        int green = 80;
        int blue = 50;
        int magenta = 20;
        int yellow = 10;
        if (hunhuoNum >= 0 && hunhuoNum <= 10000)
        {
            chanceBoost = hunhuoNum / 10000f +0.1f;
            weaponScore = JudgeWeaponScore(100, green * chanceBoost, blue * chanceBoost, magenta * chanceBoost, yellow * chanceBoost);
        }
        else if (hunhuoNum > 10000 && hunhuoNum <= 30000)
        {
            chanceBoost = hunhuoNum / 30000f * 7;
            weaponScore = JudgeWeaponScore(100, green + chanceBoost, blue + chanceBoost, magenta + chanceBoost, yellow + chanceBoost);
        }
        else if (hunhuoNum > 30000 && hunhuoNum <= 50000)
        {
            chanceBoost = hunhuoNum / 50000f * 7 * 2;
            weaponScore = JudgeWeaponScore(100, green + chanceBoost, blue + chanceBoost, magenta + chanceBoost, yellow + chanceBoost);
        }
        else if (hunhuoNum > 50000)
        {
            chanceBoost = hunhuoNum / 100000f * 7 * 3;
            weaponScore = JudgeWeaponScore(100, green + chanceBoost, blue + chanceBoost, magenta + chanceBoost, yellow + chanceBoost);
        }
        return weaponScore;

    }
    /// <summary>
    /// Runs count draws at a fixed spend and logs how many landed in each JudgeWeaponScore band.
    /// The five counts add up to count for any non-negative amount.
    /// </summary>
    public void OnTest1(int hunhuoNum,int count)
    {
        int green = 0;
        int blue = 0;
        int magenta = 0;
        int yellow = 0;
        int red = 0;
        int weaponScore = 0;
        int totalHunHuoNum = 0;
        for (int i = 0; i < count; i++)
        {
            totalHunHuoNum += hunhuoNum;
            weaponScore = OnTest(hunhuoNum);
            if (weaponScore >= 5 && weaponScore < 31)
            {
                green +=1;
            }
            if (weaponScore >= 31 && weaponScore < 61)
            {
                blue +=1;
            }
            if (weaponScore >= 61 && weaponScore < 81)
            {
                magenta += 1;
            }
            if (weaponScore >= 81 && weaponScore < 96)
            {
                yellow += 1;
            }
            if (weaponScore >= 96 && weaponScore < 101)
            {
                red += 1;
            }
            
        }
        Debug.Log("单次消耗魂火= " + hunhuoNum + " 抽取次数= "+ count + " 总消耗魂火数= " + totalHunHuoNum);
        Debug.Log("绿色武器= " + green + " 蓝色武器= " + blue + " 紫色武器= " + magenta + " 黄色武器 " + yellow + " 红色武器 " + red + "\t");   

    }
}
