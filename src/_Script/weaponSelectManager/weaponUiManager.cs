/*
 * Drives the weapon screens: the equipped and compared property panel, the ZhaoYu page with its
 * staggered model intro, the destroy prompt, and a selection page made of weaponSelectUi slots.
 * The selection methods work together as follows. OpenSelectWeaponPage shows the page, and
 * UpdateSelectWeaponPage creates one slot per candidate, each of which registers itself in
 * MyWeaponGM.selectWeapons. OnOkButtonDown commits the chosen slot, or a random one, through
 * MyWeaponGM.AddWeapon and shows the get-new-weapon panel. ClosedSelectWeaponPage then destroys
 * the slots and jumps the list to the newest item. Stat rows are compared with
 * GameSetting.currentWeapon by JudgeProperty, and SetImageColor turns a score into the colour used
 * for icons and particles.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SuperScrollView;
public class weaponUiManager : MonoBehaviour
{

    public Image yiZhuangBeiImage;
    public Text Atk;
    public Text Crit;
    public Text CritAtk;
    public Text ComboAtk;
    public Text m100Atk;
    public Text m1000Atk;
    public Text score;

    /// <summary>
    /// Second column of stat texts, for the compared weapon. Each text's parent has an Image at
    /// child 1, which JudgeProperty colours and flips.
    /// </summary>
    public Text AtkInstead;
    public Text CritInstead;
    public Text CritAtkInstead;
    public Text ComboAtkInstead;
    public Text m100AtkInstead;
    public Text m1000AtkInstead;
    public Text scoreInstead;

    public GameObject selectWeaponMenu;
    public GameObject propertyMenu;
    public GameObject yiZhuangBei;
    public GameObject WeaponChuanDaiMode;
    public GameObject WeaponZhaoYuMode;
    public ParticleSystem yiZhuangBeiScoreParticle;
    public ParticleSystem yiXuanZhongScoreParticle;
    public GameObject DestoryTipPage;
    public GameObject propertyZhaoYuBg;
    public GameObject propertyBg;
    public GameObject changeRolePage;
    public GameObject weaponBackGroud;
    public GameObject weaponsPage;
    public GameObject ZhaoYuPage;
    /// <summary>
    /// 武器选择界面
    /// </summary>
    public LeftToRightDemoScript LeftToRightDemoScript;
    public GameObject SelectWeaponPage;
    public GameObject getNewWeaponPage;
    public GameObject SelectWeaponPageTitle;
    public GameObject SelectWeaponPrefab;
    public GameObject SelectDisapperPage;

    public Text weaponBaiRenDes;
    public Text weaponDaoKuangDes;
    public Text weaponXueJiDes;

    public Text WeaponPlayerDes;

    public List<GameObject> ZYHandeChild;
    public GameObject weaponModelPage;

    public Text hunHuoNum;
    public GameObject hunhuoAnima;

    public GameObject showWeaponModelPage;
    public Color[] weaponColor;
    public HorizontalGalleryDemoScript horizontalGalleryDemoScript;
    public GameObject pressStartZY;
    public GameObject help_Btn;

    /// <summary>
    /// Makes the first OpenZhaoYuPage call skip LeftToRightDemoScript.UpdateData; later calls
    /// refresh the list.
    /// </summary>
    private bool isOpenedZhaoYuPage = false;//打开过招魂界面
    /// <summary>
    /// Puts the property panel in its default non-ZhaoYu layout, using the same position and
    /// toggles that ClosedZhaoYuPage restores.
    /// </summary>
    void Start()
    {
        propertyMenu.transform.localPosition = new Vector3(-86.5f, -130.1f, 0);
        yiZhuangBei.SetActive(true);
        WeaponZhaoYuMode.SetActive(false);
        WeaponChuanDaiMode.SetActive(true);
        propertyZhaoYuBg.SetActive(false);
        propertyBg.SetActive(false);
    }
    private void Update()
    {
        // Refreshed every frame so that any change to GameSetting.hunhuonum shows up without a
        // callback.
        hunHuoNum.text = GameSetting.hunhuonum.ToString();

    }
    public void UpdateSelectWeaponPage(int weaponId, int weaponType)
    {
        GameObject go = GameObject.Instantiate(SelectWeaponPrefab);
        // The slot is parented under the page's child named Panel. Position and scale are set
        // after parenting so the slot sits at the panel origin at 1.5x, whatever the prefab's
        // values.
        go.transform.SetParent(SelectWeaponPage.transform.Find("Panel"));
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        
        go.GetComponent<weaponSelectUi>().InitModel(weaponId, weaponType, true);//关联武器信息,加到selectWeapons列表里
    }
    /// <summary>
    /// 清空所有抽屉盒子内的武器
    /// </summary>
    public void ClearSelectWeaponPage()
    {
        GameObject goPanel = SelectWeaponPage.transform.Find("Panel").gameObject;
        // Destroys every slot and empties the list so the next page starts with none. The ishand
        // flag is also cleared on every ZhaoYu model.
        for (int i = 0; i < MyWeaponGM._instance.selectWeapons.Count; i++)
        {
            GameObject.Destroy(MyWeaponGM._instance.selectWeapons[i].gameObject);
        }
        MyWeaponGM._instance.selectWeapons.Clear();
        for (int i = 0; i < MyWeaponGM._instance.weaponsModel.Count; i++)
        {
            MyWeaponGM._instance.weaponsModel[i].GetComponent<weaponMove>().ishand = false;
        }
    }
    public void SetWeaponProperty(MyWeapon myWeapon)
    {
        // In ZhaoYu mode the panel moves right, turns 30 degrees and shows the ZhaoYu widgets.
        // Otherwise it goes back to the left-hand, unrotated equipped layout.
        if(MyWeaponGM._instance.isZhaoYuMenu)
        {
            propertyMenu.transform.gameObject.SetActive(true);
            propertyMenu.transform.localPosition = new Vector3(238.0f, -130.1f, 0);
            propertyMenu.transform.localEulerAngles = new Vector3(0f, 30f, 0f);
            WeaponZhaoYuMode.SetActive(true);
            yiZhuangBei.SetActive(false);
            WeaponChuanDaiMode.SetActive(false);
            propertyMenu.transform.GetComponent<UiMenu>().enabled = true;
            propertyZhaoYuBg.SetActive(true);
            propertyBg.SetActive(true);            
            pressStartZY.SetActive(false);
        }
        else
        {
            propertyMenu.SetActive(true);
            propertyMenu.GetComponent<UiMenu>().enabled = true;
            propertyMenu.transform.localPosition = new Vector3(-86.5f, -130.1f, 0);
            propertyMenu.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            yiZhuangBei.SetActive(true);
            WeaponZhaoYuMode.SetActive(false);
            WeaponChuanDaiMode.SetActive(true);
            propertyBg.SetActive(false);
        }


        Atk.text = myWeapon.WeaponAtk.ToString();
        // Crit is stored as a fraction, so 0.125 is shown as 12.5%. Multipliers are shown with one
        // decimal and an x prefix, so 2 becomes x2.0.
        Crit.text = (myWeapon.WeaponCrit * 100).ToString("0.0") + "%";
        CritAtk.text = "x" + myWeapon.WeaponCritAtk.ToString("0.0");
        ComboAtk.text = "x" + myWeapon.WeaponComboAtk.ToString("0.0");
        m100Atk.text = "x" + myWeapon.Weapon100Atk.ToString("0.0");
        m1000Atk.text = "x" + myWeapon.Weapon1000Atk.ToString("0.0");
        score.text = myWeapon.WeaponScore.ToString();

        // The icon tint and the score particle colour both come from the weapon's score tier.
        yiZhuangBeiImage.sprite =ResManagerWeapon.Get.GetSpriteByName(ResManagerWeapon.Get.GetSpriteNameByIndex(myWeapon.icon));
        yiZhuangBeiImage.color = MyWeaponGM._instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore);
        ParticleSystem.MainModule yiZhuangBeiParticle = yiZhuangBeiScoreParticle.main;
        yiZhuangBeiParticle.startColor = MyWeaponGM._instance.weaponuiManager.SetImageColor(myWeapon.WeaponScore);
        yiZhuangBeiScoreParticle.gameObject.SetActive(true);


        // This sets the indicators on the Instead rows. With no equipped weapon, no comparison
        // runs and the indicators keep their previous look.
        if(GameSetting.currentWeapon != null)
        {
            JudgeProperty(myWeapon.WeaponAtk, GameSetting.currentWeapon.WeaponAtk, AtkInstead);
            JudgeProperty(myWeapon.WeaponCrit, GameSetting.currentWeapon.WeaponCrit, CritInstead);
            JudgeProperty(myWeapon.WeaponCritAtk, GameSetting.currentWeapon.WeaponCritAtk, CritAtkInstead);
            JudgeProperty(myWeapon.WeaponComboAtk, GameSetting.currentWeapon.WeaponComboAtk, ComboAtkInstead);
            JudgeProperty(myWeapon.Weapon100Atk, GameSetting.currentWeapon.Weapon100Atk, m100AtkInstead);
            JudgeProperty(myWeapon.Weapon1000Atk, GameSetting.currentWeapon.Weapon1000Atk, m1000AtkInstead);
        }
        // The compare menu is hidden here; SetInsteadWeaponProperty shows it again once MyWeaponGM
        // has a selectWeapon.
        selectWeaponMenu.SetActive(false);
    }
    public void SetInsteadWeaponProperty(MyWeapon myWeapon)
    {

        AtkInstead.text = myWeapon.WeaponAtk.ToString();
        CritInstead.text = (myWeapon.WeaponCrit * 100).ToString("0.0") + "%";
        CritAtkInstead.text = "x" + myWeapon.WeaponCritAtk.ToString("0.0");
        ComboAtkInstead.text = "x" + myWeapon.WeaponComboAtk.ToString("0.0");
        m100AtkInstead.text = "x" + myWeapon.Weapon100Atk.ToString("0.0");
        m1000AtkInstead.text = "x" + myWeapon.Weapon1000Atk.ToString("0.0");
        scoreInstead.text = myWeapon.WeaponScore.ToString();

        if (GameSetting.currentWeapon != null)
        {
            JudgeProperty(myWeapon.WeaponAtk, GameSetting.currentWeapon.WeaponAtk, AtkInstead);
            JudgeProperty(myWeapon.WeaponCrit, GameSetting.currentWeapon.WeaponCrit, CritInstead);
            JudgeProperty(myWeapon.WeaponCritAtk, GameSetting.currentWeapon.WeaponCritAtk, CritAtkInstead);
            JudgeProperty(myWeapon.WeaponComboAtk, GameSetting.currentWeapon.WeaponComboAtk, ComboAtkInstead);
            JudgeProperty(myWeapon.Weapon100Atk, GameSetting.currentWeapon.Weapon100Atk, m100AtkInstead);
            JudgeProperty(myWeapon.Weapon1000Atk, GameSetting.currentWeapon.Weapon1000Atk, m1000AtkInstead);
        }

        // The compare menu opens only when a weapon is selected, even though the texts above are
        // always filled in.
        if (MyWeaponGM._instance.selectWeapon != null)
        {
            selectWeaponMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Higher than the equipped value: the indicator turns red at normal scale. Lower: it turns
    /// green and is flipped vertically. Equal: it becomes fully transparent and keeps whatever
    /// scale it had. For example, 120 against 100 gives red, and 80 against 100 gives green
    /// flipped.
    /// </summary>
    public void JudgeProperty(int selectWeapon, int currentWeapon, Text text)
    {
        if (selectWeapon > currentWeapon)
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = Color.red;
            text.transform.parent.GetChild(1).localScale = new Vector3(1, 1, 1);
        }
        else if (selectWeapon < currentWeapon)
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = Color.green;
            text.transform.parent.GetChild(1).localScale = new Vector3(1, -1, 1);
        }
        else
            text.transform.parent.GetChild(1).GetComponent<Image>().color = new Color(0, 0, 0, 0);
    }
    /// <summary>
    /// Same rule for fractional stats. The values are compared exactly, with no tolerance, so any
    /// tiny difference counts as higher or lower.
    /// </summary>
    public void JudgeProperty(double selectWeapon, double currentWeapon, Text text)
    {
        if (selectWeapon > currentWeapon)
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = Color.red;
            text.transform.parent.GetChild(1).localScale = new Vector3(1, 1, 1);
        }
        else if (selectWeapon < currentWeapon)
        {
            text.transform.parent.GetChild(1).GetComponent<Image>().color = Color.green;
            text.transform.parent.GetChild(1).localScale = new Vector3(1, -1, 1);
        }
        else
            text.transform.parent.GetChild(1).GetComponent<Image>().color = new Color(0, 0, 0, 0);
    }
    /// <summary>
    /// Closing the panel also clears MyWeaponGM's marked weapon, closes the destroy prompt (which
    /// plays its button sound) and shows the ZhaoYu start and help buttons again.
    /// </summary>
    public void ClosedWeaponPropertyMenu()
    {
        propertyMenu.GetComponent<UiMenu>().enabled = false;
        MyWeaponGM._instance.ClearYiXuanZhong();
        ClosedDestoryWeaponPage();
        showWeaponModelPage.SetActive(false);
        pressStartZY.SetActive(true);
        MyWeaponGM._instance.weaponuiManager.help_Btn.SetActive(true);
    }
    public void OpenDestoryWeaponPage()
    {
        Uimanager._instance.au_QueRenChaiJieTanChuang.Play();
        DestoryTipPage.SetActive(true);
        DestoryTipPage.GetComponent<UiMenu>().enabled = true;
        // The prompt copies the sprite and colour from the selected item's icon, so
        // MyWeaponGM.selectWeapon must be set before this opens.
        DestoryTipPage.transform.GetChild(2).GetComponent<Image>().sprite = MyWeaponGM._instance.selectWeapon.GetComponent<weaponItem>().mIcon.sprite;
        DestoryTipPage.transform.GetChild(2).GetComponent<Image>().color = MyWeaponGM._instance.selectWeapon.GetComponent<weaponItem>().mIcon.color;
    }
    public void ClosedDestoryWeaponPage()
    {
        Uimanager._instance.au_anniu.Play();
        DestoryTipPage.GetComponent<UiMenu>().enabled = false;
        Debug.Log("12321321331231231313");
    }

    public void OpenZhaoYuPage()
    {
        Uimanager._instance.au_anniu.Play();
        Uimanager._instance.au_ZyBgm.Play();
        // Uimanager's own AudioSource drops to 0.1 while the ZhaoYu music plays; ClosedZhaoYuPage
        // sets it back to 0.4.
        Uimanager._instance.GetComponent<AudioSource>().volume = 0.1f;
        // The isZhaoYuMenu flag decides which layout SetWeaponProperty uses.
        MyWeaponGM._instance.isZhaoYuMenu = true;
        ZhaoYuPage.SetActive(true);
        changeRolePage.SetActive(false);
        weaponBackGroud.SetActive(false);
        weaponsPage.SetActive(false);
        propertyZhaoYuBg.SetActive(true);
        propertyMenu.SetActive(false);
        Uimanager._instance.bottomSelection.SetActive(false);
        Uimanager._instance.light.SetActive(false);
        if (isOpenedZhaoYuPage) {
            LeftToRightDemoScript.UpdateData();
        }
        isOpenedZhaoYuPage = true;

        // Models are switched on one after another by the coroutine below.
        StartCoroutine(InitWeaponZYModel(MyWeaponGM._instance.weaponsModel));
        // The quality level stays raised while this page is open; ClosedZhaoYuPage hands quality
        // back to Uimanager.ChangeQuality.
        QualitySettings.SetQualityLevel(3);
    }
    public void ClosedZhaoYuPage()
    {
        Uimanager._instance.au_anniu.Play();
        Uimanager._instance.au_ZyBgm.Stop();
        Uimanager._instance.GetComponent<AudioSource>().volume = 0.4f;
        MyWeaponGM._instance.isZhaoYuMenu = false;
        ZhaoYuPage.SetActive(false);
        changeRolePage.SetActive(true);
        weaponBackGroud.SetActive(true);
        weaponsPage.SetActive(true);
        Uimanager._instance.bottomSelection.SetActive(true);
        Uimanager._instance.light.SetActive(true);
        propertyMenu.transform.localPosition = new Vector3(-86.5f, -130.1f, 0);
        yiZhuangBei.SetActive(true);
        WeaponZhaoYuMode.SetActive(false);
        WeaponChuanDaiMode.SetActive(true);
        propertyZhaoYuBg.SetActive(false);
        propertyBg.SetActive(false);
        propertyMenu.SetActive(true);
        propertyMenu.GetComponent<UiMenu>().enabled = true;
        // Calls OnEnable directly so the role menu re-runs its setup without being toggled off and
        // on.
        Uimanager._instance.WeaponMenu.GetComponent<UiRoleMove>().OnEnable();
        LeftToRightDemoScript.UpdateData();
        horizontalGalleryDemoScript.OnChangeRole(MyWeaponGM._instance.roleNum);
        MyWeaponGM._instance.updateYiXuanZhong();
        MyWeaponGM._instance.weaponuiManager.horizontalGalleryDemoScript.myTopToBottomDemoScript.OnChangeRoleWeaponShow(MyWeaponGM._instance.roleNum);
        showWeaponModelPage.SetActive(false);
        Uimanager._instance.ChangeQuality();
    }
    public void OnOkButtonDown()
    {
        int weaponType = 0;
        int weaponId = 0;
        //每次将所选中的武器放到同一个身子上 
        GameObject yiXuanZhongWepon = null;

        // Hides every slot that is not selected and remembers the selected one. If more than one
        // slot has isSelect set, the last one in the list wins.
        for (int n = 0; n < MyWeaponGM._instance.selectWeapons.Count; n++)
        {
            if (!MyWeaponGM._instance.selectWeapons[n].GetComponent<weaponSelectUi>().isSelect)
            {
                MyWeaponGM._instance.selectWeapons[n].SetActive(false);
            }
            else
            {
                yiXuanZhongWepon = MyWeaponGM._instance.selectWeapons[n];
                weaponType = yiXuanZhongWepon.GetComponent<weaponSelectUi>().weapontType;
                weaponId = yiXuanZhongWepon.GetComponent<weaponSelectUi>().weaponId;
            }
        }
        //假如武器都没被选中 随机一件然后进行设置
        if (yiXuanZhongWepon == null)
        {
            // The integer Range leaves out its upper bound, so r is a valid index whenever the
            // list has slots.
            int r = UnityEngine.Random.Range(0, MyWeaponGM._instance.selectWeapons.Count);
            yiXuanZhongWepon = MyWeaponGM._instance.selectWeapons[r];
            yiXuanZhongWepon.GetComponent<weaponSelectUi>().isSelect = true;
            weaponType = yiXuanZhongWepon.GetComponent<weaponSelectUi>().weapontType;
            weaponId = yiXuanZhongWepon.GetComponent<weaponSelectUi>().weaponId;
            yiXuanZhongWepon.SetActive(true);
        }

        // Every model is released and reset before the staggered intro starts again.
        for (int j = 0; j < MyWeaponGM._instance.weaponsModel.Count; j++)
        {
            MyWeaponGM._instance.weaponsModel[j].GetComponent<weaponMove>().ishand = false;
            MyWeaponGM._instance.weaponsModel[j].GetComponent<weaponMove>().ResetPos();
        }
        StartCoroutine(InitWeaponZYModel(MyWeaponGM._instance.weaponsModel));
        MyWeaponGM._instance.AddWeapon(weaponType, weaponId);
        // The new weapon is read as the last entry of myWeapons after AddWeapon has run.
        OpenAndSetGetNewMweaponUi(MyWeaponGM._instance.myWeapons[MyWeaponGM._instance.myWeapons.Count - 1].icon, MyWeaponGM._instance.myWeapons[MyWeaponGM._instance.myWeapons.Count - 1].WeaponScore);
        SelectWeaponPageTitle.SetActive(false);

        yiXuanZhongWepon.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        yiXuanZhongWepon.GetComponent<weaponSelectUi>().currentEffect.SetActive(true);
        yiXuanZhongWepon.GetComponent<weaponSelectUi>().selectParticl.transform.GetChild(0).localScale = Vector3.one;
        yiXuanZhongWepon.GetComponent<weaponSelectUi>().selectParticl.transform.GetChild(1).localScale = Vector3.one;
        ParticleSystem.MainModule newWeaponSelectParticle = yiXuanZhongWepon.GetComponent<weaponSelectUi>().currentEffect.transform.GetChild(0).GetComponent<ParticleSystem>().main;
        // The colour comes from the get-new icon, which OpenAndSetGetNewMweaponUi has just tinted
        // by score. That call must therefore run before this line for the effect to match the
        // tier.
        newWeaponSelectParticle.startColor = getNewWeaponPage.transform.GetChild(0).GetChild(1).GetComponent<Image>().color;
        ParticleSystem.MainModule modelWeaponColor = yiXuanZhongWepon.transform.GetChild(0).GetComponent<ParticleSystem>().main;
        modelWeaponColor.startSize = 1;
        modelWeaponColor.startColor = getNewWeaponPage.transform.GetChild(0).GetChild(1).GetComponent<Image>().color;
    }

    /// <summary>
    /// Turns on one model every 0.25 s using a single reused WaitForSeconds. With 8 models, the
    /// last one starts after 1.75 s. Each model is enabled before InitPos so its weaponMove runs
    /// from the first frame.
    /// </summary>
    public IEnumerator InitWeaponZYModel(List<GameObject> gb)
    {
        WaitForSeconds wait = new WaitForSeconds(0.25f);
        for (int i = 0; i < gb.Count; i++)
        {
            gb[i].SetActive(true);
            gb[i].GetComponent<weaponMove>().enabled = true;
            gb[i].GetComponent<weaponMove>().InitPos();
            yield return wait;
        }
    }
    public void OpenSelectWeaponPage()
    {
        Uimanager._instance.au_XuanZeBinQiPanel.Play();
        SelectWeaponPage.SetActive(true);
        SelectWeaponPageTitle.SetActive(true);
        pressStartZY.SetActive(false);
    }
    public void ClosedSelectWeaponPage()
    {
        Uimanager._instance.au_anniu.Play();
        SelectWeaponPage.SetActive(false);
        getNewWeaponPage.SetActive(false);
        SelectDisapperPage.SetActive(false);
        ClearSelectWeaponPage();
        ClearZYChild();
        // Scrolls to index TotalItemCount and then fires pointer-down on the first item whose data
        // index is TotalItemCount - 1 and is marked new. This opens the weapon that was just
        // added.
        LeftToRightDemoScript.mLoopListView.MovePanelToItemIndex(WeaponDataMgr.Get.TotalItemCount, 0);
        for (int i = 0; i < MyWeaponGM._instance.weaponItems.Count; i++)
        {
            if (MyWeaponGM._instance.weaponItems[i].GetComponent<weaponItem>().mItemDataIndex == WeaponDataMgr.Get.TotalItemCount - 1
               && MyWeaponGM._instance.weaponItems[i].GetComponent<weaponItem>().MyWeapon.isNew)
            {
                MyWeaponGM._instance.weaponItems[i].GetComponent<weaponItem>().MyOnPointerDown();
                break;
            }
        }
    }

 
    /// <summary>
    /// Moves each held model back under weaponModelPage before the list forgets it, so the model
    /// stays in the scene.
    /// </summary>
    public void ClearZYChild()
    {
        if (ZYHandeChild != null)
        {
            for (int i = 0; i < ZYHandeChild.Count; i++)
            {
                ZYHandeChild[i].transform.SetParent(weaponModelPage.transform);
            }
        }

        ZYHandeChild.Clear();
    }

    public void OpenAndSetGetNewMweaponUi(int icon, int weaponScore)
    {
        Uimanager._instance.au_GetBinQi.Play();
        // The page layout is fixed: the icon is at child 0/1, the score text at child 0/2, and the
        // score particle is the text's first child.
        Image iconImage = getNewWeaponPage.transform.GetChild(0).GetChild(1).GetComponent<Image>();
        Text scoreText = getNewWeaponPage.transform.GetChild(0).GetChild(2).GetComponent<Text>();
        ParticleSystem.MainModule scoreParticle = scoreText.transform.GetChild(0).GetComponent<ParticleSystem>().main;
        getNewWeaponPage.SetActive(true);
        iconImage.sprite = ResManagerWeapon.Get.GetSpriteByIndex(icon);
        iconImage.color = SetImageColor(weaponScore);
        scoreText.text = weaponScore.ToString();
        scoreParticle.startColor = SetImageColor(weaponScore);
        SelectDisapperPage.SetActive(true);
    }

    /// <summary>
    /// Any score outside 1-100, such as 0 or 101, falls back to green. For example, 75 returns
    /// magenta and 90 returns yellow.
    /// </summary>
    public Color SetImageColor(int score)
    {
        if (score >= 1 && score <= 30)  //1 - 30 绿色 
        {
            return Color.green;
        }
        else if (score >= 31 && score <= 60)  //31 - 60 蓝色
        {
            return Color.blue;
        }
        else if (score >= 61 && score <= 80) //61 - 80 紫色
        {
            return Color.magenta;
        }
        else if (score >= 81 && score <= 95) //81 - 95 金色
        {
            return Color.yellow;
        }
        else if (score >= 96 && score <= 100)//96 - 100 红色
        {
            return Color.red;
        }
        else
        {
            return Color.green;
        }
    }
}
