using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 武器列表（LeftToRightDemoScript）里的一项：显示武器图标，点击选中这把武器
/// </summary>
public class weaponItem : MonoBehaviour
{
    public Image mIcon;              //武器图标，颜色表示品质
    public GameObject yiXuanZhong;   //已选中标记
    public GameObject yizhuangbei;   //已装备标记
    public MyWeapon MyWeapon;        //这一项的武器
    public int mItemDataIndex;       //武器在 WeaponDataMgr 里的序号

    //列表显示这一项时设置武器
    public void SetItemData(MyWeapon weapon, int index)
    {
        if (MyWeapon != weapon)
        {
            yiXuanZhong.SetActive(false);
        }
        MyWeapon = weapon;
        mItemDataIndex = index;
        mIcon.sprite = ResManagerWeapon.Get.GetSpriteByIndex(weapon.icon);
        mIcon.color = MyWeaponGM._instance.weaponuiManager.SetImageColor(weapon.WeaponScore);
        //当前角色穿着的武器
        yizhuangbei.SetActive(weapon.isPutOn && weapon.PutOnID == MyWeaponGM._instance.roleNum);
        if (!MyWeaponGM._instance.weaponItems.Contains(this))
        {
            MyWeaponGM._instance.weaponItems.Add(this);
        }
    }

    //武器界面再打开时（这一项又显示）加回 MyWeaponGM.weaponItems
    void OnEnable()
    {
        if (MyWeapon != null && !MyWeaponGM._instance.weaponItems.Contains(this))
        {
            MyWeaponGM._instance.weaponItems.Add(this);
        }
    }

    //列表收起这一项或关掉武器界面（隐藏）时从 MyWeaponGM.weaponItems 去掉
    void OnDisable()
    {
        if (MyWeaponGM._instance != null)
        {
            MyWeaponGM._instance.weaponItems.Remove(this);
        }
    }

    //点击武器：选中，去掉新武器标记，交给 MyWeaponGM 显示和准备装备
    public void MyOnPointerDown()
    {
        MyWeaponGM._instance.selectWeapon = gameObject;
        if (MyWeapon.isNew)
        {
            MyWeapon.isNew = false;
            MyWeaponGM._instance.mSaveWeapons();
        }
        MyWeaponGM._instance.OnClickEquipWeapon();
    }
}
