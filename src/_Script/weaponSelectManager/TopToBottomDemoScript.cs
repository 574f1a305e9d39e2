using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 当前角色能用的武器（从上到下的竖向列表）：白刃、刀狂、雪姬各用自己类型的武器，换角色时刷新
/// 每一项：自身 Image 为武器图标（颜色表示品质），第一个子物体 Text 为武器评分
/// </summary>
public class TopToBottomDemoScript : MonoBehaviour
{
    public LoopListView2 mLoopListView;

    private const string ItemPrefabName = "roleWeaponItem";
    private List<MyWeapon> mRoleWeapons = new List<MyWeapon>();
    private bool mIsInit;

    void Start()
    {
        if (!mIsInit)
        {
            OnChangeRoleWeaponShow(MyWeaponGM._instance.roleNum);
        }
    }

    public void OnChangeRoleWeaponShow(int roleNum)
    {
        //角色编号对应的武器类型：0 白刃，1 刀狂，2 雪姬
        int type = 2;
        if (roleNum >= 0 && roleNum <= 3 || roleNum == 12 || roleNum == 15)
        {
            type = 0;
        }
        else if (roleNum >= 4 && roleNum <= 7 || roleNum == 13 || roleNum == 16)
        {
            type = 1;
        }
        mRoleWeapons.Clear();
        for (int i = 0; i < MyWeaponGM._instance.myWeapons.Count; i++)
        {
            if (MyWeaponGM._instance.myWeapons[i].WeaponType == type)
            {
                mRoleWeapons.Add(MyWeaponGM._instance.myWeapons[i]);
            }
        }
        if (!mIsInit)
        {
            mIsInit = true;
            mLoopListView.InitListView(mRoleWeapons.Count, OnGetItemByIndex);
        }
        else
        {
            mLoopListView.SetListItemCount(mRoleWeapons.Count, true);
            mLoopListView.RefreshAllShownItem();
        }
    }

    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= mRoleWeapons.Count)
        {
            return null;
        }
        MyWeapon weapon = mRoleWeapons[index];
        LoopListViewItem2 item = listView.NewListViewItem(ItemPrefabName);
        Image icon = item.GetComponent<Image>();
        icon.sprite = ResManagerWeapon.Get.GetSpriteByIndex(weapon.icon);
        icon.color = MyWeaponGM._instance.weaponuiManager.SetImageColor(weapon.WeaponScore);
        item.transform.GetChild(0).GetComponent<Text>().text = weapon.WeaponScore.ToString();
        return item;
    }
}
