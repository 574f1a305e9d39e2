using System.Collections.Generic;
using UnityEngine;

// 攀爬模式（GameManger.Gameispanpa）地板生成留下的静态表，重新开始/回菜单时由GameManger清空
public static class creatfloor2
{
    public static List<GameObject> floorposition = new List<GameObject>();
    public static List<GameObject> enmylist = new List<GameObject>();
}
