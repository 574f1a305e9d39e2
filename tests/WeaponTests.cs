// Summon weapons by holding (it burns hunhuo), pick one of the drawn cards, equip it, dismantle one.
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests : Play
{
    // the summon page of a new player, with the hunhuo of one ad (300)
    void SummonPage(bool ad = true)
    {
        GameSetting.hunhuonum = 0;
        GameSetting.currentWeapon = null;
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
        if (ad)
        {
            Type("Uimanager.OnWatchAdButtonDown", "wait 1");
        }
        Type("Uimanager.OnWeaponButtondown", "wait 1", "weaponUiManager.OpenZhaoYuPage", "wait 3");
    }

    static List<MyWeapon> Saved() => JsonMapper.ToObject<List<MyWeapon>>(ObscuredPrefs.GetString("myWeapos6", null));

    static List<GameObject> Cards => MyWeaponGM._instance.selectWeapons;

    [Fact]
    public void AHoldDrawsWeaponsThePickIsSavedEquippedAndWornInTheRun()
    {
        SummonPage();
        Type("MyWeaponGM.OnMouseButonDown", "wait 2", "MyWeaponGM.OnMouseButonUp", "wait 1");
        int burnt = PlayerPrefs.GetInt("reduceHunHuoNum");
        Assert.True(burnt > 200);
        Assert.Equal(300 - burnt, (int)GameSetting.hunhuonum);
        Assert.Equal(300 - burnt, loadscence.myuser.userhunhuonum);
        Assert.InRange(Cards.Count, 1, 3);

        // the first card, described as its character's weapon, then OK and close: the weapon joins the list, selected
        weaponSelectUi card = Cards[0].GetComponent<weaponSelectUi>();
        string des = card.weapontType <= 2 ? "白刃的武器" : card.weapontType <= 5 ? "刀狂的武器" : "血姬的武器";
        Assert.Contains("SelectWeaponPage/WeaponPlayerDes: " + des, Type("weaponSelectUi.OnSelect", "wait 1", "screen"));
        Type("weaponUiManager.OnOkButtonDown", "wait 1", "weaponUiManager.ClosedSelectWeaponPage", "wait 1");
        MyWeapon weapon = MyWeaponGM._instance.myWeapons.Last();
        Assert.Equal(card.weapontType, weapon.icon);
        Assert.Equal(card.weapontType / 3, weapon.WeaponType);
        Assert.Contains("propertyMenu/score/text: " + weapon.WeaponScore, Type("screen"));
        weaponItem item = MyWeaponGM._instance.weaponItems.Single(i => i.MyWeapon == weapon);
        Assert.Same(ResManagerWeapon.Get.GetSpriteByIndex(weapon.icon), item.mIcon.sprite);

        // equip it on the current character and skin: its stats reach GameSetting, capped
        Type("MyWeaponGM.SetEquipWeapon", "wait 1");
        Assert.Same(weapon, MyWeaponGM._instance.roleWeapon[0]);
        Assert.True(item.yizhuangbei.activeSelf);
        Assert.Equal(Math.Min(weapon.WeaponAtk, 300), GameSetting.weaponAtk);
        Assert.Equal(Math.Min((float)weapon.WeaponCrit, 0.3f), GameSetting.weaponCrit);
        Assert.Equal(Math.Min((float)weapon.WeaponCritAtk, 2f), GameSetting.weaponCritAtk);
        List<MyWeapon> saved = Saved();
        Assert.Equal(19, saved.Count);
        Assert.True(saved[18].isPutOn && saved[18].PutOnID == 0 && !saved[0].isPutOn);

        // the first item is the old default weapon, now unworn: cancel its dismantling once, then dismantle it
        Type("weaponItem.MyOnPointerDown", "MyWeaponGM.OnOpenDestoryWeaponTip", "wait 1");
        Assert.Contains("DestoryTipPage/拆解武器", Type("screen"));
        Assert.DoesNotContain("DestoryTipPage", Type("MyWeaponGM.OnClosedDestoryWeaponTip", "wait 1", "screen"));
        Assert.Equal(19, Saved().Count);
        Type("MyWeaponGM.OnOpenDestoryWeaponTip", "MyWeaponGM.OnDestorWeaponOk", "wait 1");
        Assert.Equal(18, Saved().Count);
        Assert.DoesNotContain(Saved(), w => w.PutOnID == 0 && w.WeaponScore == 5);

        // the run wears it
        Type("weaponUiManager.ClosedZhaoYuPage", "Uimanager.OpenPlayModleMenu", "wait 1", "Uimanager._OnStartButtondown", "wait 5");
        Assert.Equal(3, Scene);
        Assert.Equal(weapon.WeaponScore, GameSetting.currentWeapon.WeaponScore);
        Assert.Contains(playercontrol._instance.bairenWeaponPos.bairen_bairenSkin.transform.Cast<Transform>(), t => t.name == "bairenWeapon(Clone)");

        // all of it comes back on the next start
        GameSetting.currentWeapon = null;
        GameSetting.weaponAtk = 50;
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
        Assert.Equal(300 - burnt, (int)GameSetting.hunhuonum);
        Assert.Equal(18, MyWeaponGM._instance.myWeapons.Count);
        Assert.Equal(weapon.WeaponScore, MyWeaponGM._instance.roleWeapon[0].WeaponScore);
        Assert.Equal(weapon.WeaponScore, GameSetting.currentWeapon.WeaponScore);
        Assert.Equal(Math.Min(weapon.WeaponAtk, 300), GameSetting.weaponAtk);
    }

    [Fact]
    public void TooLittleHunHuoOrTooShortAHoldDrawsNothing()
    {
        // 0 hunhuo: the hold does not start, the too-little pop-up shows
        SummonPage(ad: false);
        Assert.Contains("Canvas/hunhuobuzuMemu/魂火不足", Type("MyWeaponGM.OnMouseButonDown", "wait 2", "MyWeaponGM.OnMouseButonUp", "wait 1", "screen"));
        Assert.Empty(Cards);
        Assert.Equal(0, (int)GameSetting.hunhuonum);

        // 300 hunhuo but let go after 1.5 s: what burnt (under 200) comes back and no card is drawn
        Type("myfuwen.OnHunHuoBuZuClick", "Uimanager.OnWatchAdButtonDown", "wait 1", "MyWeaponGM.OnMouseButonDown", "wait 1.5");
        Assert.InRange((int)GameSetting.hunhuonum, 100, 299);
        Type("MyWeaponGM.OnMouseButonUp", "wait 1");
        Assert.Empty(Cards);
        Assert.Equal(300, (int)GameSetting.hunhuonum);
        Assert.Equal(18, Saved().Count);
    }

    [Fact]
    public void ALongHoldOffersThreeDifferentWeapons()
    {
        SummonPage(ad: false);
        GameSetting.hunhuonum = loadscence.myuser.userhunhuonum = 20000;
        for (int round = 0; round < 4; round++)
        {
            Type("MyWeaponGM.OnMouseButonDown", "wait 5", "MyWeaponGM.OnMouseButonUp", "wait 1");
            Assert.Equal(3, Cards.Select(c => c.GetComponent<weaponSelectUi>().weaponId).Distinct().Count());
            Type("weaponUiManager.OnOkButtonDown", "wait 1", "weaponUiManager.ClosedSelectWeaponPage", "wait 1");
        }
    }

    [Fact]
    public void TappingAnotherWeaponOnTheSummonPageShowsItWithOneEffectAndTheSelectionParticle()
    {
        SummonPage(ad: false);
        Type("weaponItem.MyOnPointerDown", "wait 1", "weaponItem[5].MyOnPointerDown", "wait 1");
        weaponSelectUi card = MyWeaponGM._instance.weaponuiManager.showWeaponModelPage.GetComponentInChildren<weaponSelectUi>();
        Assert.True(card.selectParticl);
        Assert.Equal(new[] { card.selectParticl.transform, card.currentEffect.transform }, card.selectGb.transform.Cast<Transform>());
    }

    [Fact]
    public void TheGalleryMovedToAnotherRoleListsThatRolesWeapons()
    {
        SummonPage(ad: false);
        Type("weaponUiManager.ClosedZhaoYuPage", "wait 1", "HorizontalGalleryDemoScript.OnChangeRole 4", "wait 1");
        Transform list = MyWeaponGM._instance.weaponuiManager.horizontalGalleryDemoScript.myTopToBottomDemoScript.mLoopListView.transform;
        Assert.Equal(MyWeaponGM._instance.myWeapons.Where(w => w.WeaponType == 1).Select(w => ResManagerWeapon.Get.GetSpriteByIndex(w.icon)),
            list.Find("Viewport/Content").Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Image>().sprite));
    }

    [Fact]
    public void ADrawnCardShowsTheEffectOfTheCharacterItsDescriptionNames()
    {
        SummonPage(ad: false);
        // weapon types 0-2 are bairen's, 3-5 daokuang's, 6-8 xueji's (weaponMove, AddWeapon, SetDesStr)
        foreach (int type in new[] { 2, 3, 5, 6 })
        {
            MyWeaponGM._instance.weaponuiManager.UpdateSelectWeaponPage(type + 1, type);
            weaponSelectUi card = Cards.Last().GetComponent<weaponSelectUi>();
            Assert.Equal("weaponEffects" + type / 3 + "(Clone)", card.currentEffect.name);
        }
    }

    [Fact]
    public void TheListKeepsAllItsItemsWhenTheWeaponMenuOpensAgain()
    {
        SummonPage(ad: false);
        Type("Uimanager.OnPlayerButtondown", "wait 1", "Uimanager.OnWeaponButtondown", "wait 1");
        Assert.Equal(18, MyWeaponGM._instance.weaponItems.Count);
    }

    [Fact]
    public void ClearWeaponsLeavesOnlyTheDefaultWeaponsOnTheNextStart()
    {
        SummonPage();
        Type("MyWeaponGM.OnMouseButonDown", "wait 2", "MyWeaponGM.OnMouseButonUp", "wait 1", "weaponUiManager.OnOkButtonDown", "wait 1");
        Assert.Equal(19, Saved().Count);
        Type("MyWeaponGM.ClearWeapons");
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
        Assert.Equal(18, Saved().Count);
        Assert.All(Saved(), w => Assert.Equal(5, w.WeaponScore));
    }
}
