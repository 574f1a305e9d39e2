using SuperScrollView;
using UnityEngine;

/// <summary>
/// 武器选择列表（从左到右的横向列表）：每一项是一个 weaponItem，数据来自 WeaponDataMgr
/// </summary>
public class LeftToRightDemoScript : MonoBehaviour
{
    public LoopListView2 mLoopListView;

    private const string ItemPrefabName = "weaponItem";
    private bool mIsInit;

    void Start()
    {
        InitList();
    }

    void InitList()
    {
        if (!mIsInit)
        {
            mIsInit = true;
            mLoopListView.InitListView(WeaponDataMgr.Get.TotalItemCount, OnGetItemByIndex);
        }
    }

    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        MyWeapon weapon = WeaponDataMgr.Get.GetItemDataByIndex(index);
        if (weapon == null)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem(ItemPrefabName);
        item.GetComponent<weaponItem>().SetItemData(weapon, index);
        return item;
    }

    //武器增加或删除后刷新列表
    public void UpdateData()
    {
        if (!mIsInit)
        {
            InitList();
            return;
        }
        mLoopListView.SetListItemCount(WeaponDataMgr.Get.TotalItemCount, false);
        mLoopListView.RefreshAllShownItem();
    }
}
