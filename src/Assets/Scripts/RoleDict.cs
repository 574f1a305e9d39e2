using System.Collections.Generic;

// 每个角色拥有的皮肤编号（对应GameSetting.RoleSkin），默认皮肤在第一个；新年皮肤15-17由GameSetting.InitRoles加入
public static class RoleDict
{
    public static List<int> bairen = new List<int> { 0, 1, 2, 3, 12 };
    public static List<int> daokuang = new List<int> { 4, 5, 6, 7, 13 };
    public static List<int> xueji = new List<int> { 8, 9, 10, 11, 14 };
}
