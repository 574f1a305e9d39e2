/// <summary>
/// 武器列表的数据源：玩家拥有的武器（MyWeaponGM.myWeapons），新得到的在最后
/// </summary>
public class WeaponDataMgr
{
    private static WeaponDataMgr instance;

    public static WeaponDataMgr Get
    {
        get
        {
            if (instance == null)
            {
                instance = new WeaponDataMgr();
            }
            return instance;
        }
    }

    public int TotalItemCount
    {
        get { return MyWeaponGM._instance.myWeapons.Count; }
    }

    public MyWeapon GetItemDataByIndex(int index)
    {
        if (index < 0 || index >= TotalItemCount)
        {
            return null;
        }
        return MyWeaponGM._instance.myWeapons[index];
    }
}
