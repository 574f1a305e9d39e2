using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 武器界面的角色画廊（横向）：列出 18 个角色皮肤的名字，当前角色居中高亮
/// 每一项：第一个子物体 Text 为皮肤名字（Uimanager.playerSkinTitle）
/// </summary>
public class HorizontalGalleryDemoScript : MonoBehaviour
{
    public LoopListView2 mLoopListView;
    public TopToBottomDemoScript myTopToBottomDemoScript;   //当前角色能用的武器列表

    private const string ItemPrefabName = "roleItem";
    private const int RoleCount = 18;
    private int mRoleNum;
    private bool mIsInit;

    void Start()
    {
        if (!mIsInit)
        {
            OnChangeRole(MyWeaponGM._instance.roleNum);
        }
    }

    public void OnChangeRole(int roleNum)
    {
        mRoleNum = roleNum;
        if (!mIsInit)
        {
            mIsInit = true;
            mLoopListView.InitListView(RoleCount, OnGetItemByIndex);
        }
        mLoopListView.MovePanelToItemIndex(roleNum, 0);
        mLoopListView.RefreshAllShownItem();
        myTopToBottomDemoScript.OnChangeRoleWeaponShow(roleNum);
    }

    LoopListViewItem2 OnGetItemByIndex(LoopListView2 listView, int index)
    {
        if (index < 0 || index >= RoleCount)
        {
            return null;
        }
        LoopListViewItem2 item = listView.NewListViewItem(ItemPrefabName);
        Text roleName = item.transform.GetChild(0).GetComponent<Text>();
        roleName.text = Uimanager._instance.playerSkinTitle[index].text;
        roleName.color = index == mRoleNum ? Uimanager._instance.selectColor : Uimanager._instance.unselectColor;
        return item;
    }
}
