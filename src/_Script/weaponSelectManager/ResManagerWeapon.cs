using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 武器图标资源：按 MyWeapon.icon（0-8）排好的图标，也可按名字取
/// </summary>
public class ResManagerWeapon : MonoBehaviour
{
    public Sprite[] spriteObjArray;

    private static ResManagerWeapon instance;
    private Dictionary<string, Sprite> spriteObjDict = new Dictionary<string, Sprite>();

    public static ResManagerWeapon Get
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
        for (int i = 0; i < spriteObjArray.Length; i++)
        {
            spriteObjDict[spriteObjArray[i].name] = spriteObjArray[i];
        }
    }

    public Sprite GetSpriteByName(string spriteName)
    {
        Sprite sprite;
        if (spriteObjDict.TryGetValue(spriteName, out sprite))
        {
            return sprite;
        }
        return null;
    }

    public string GetSpriteNameByIndex(int index)
    {
        return spriteObjArray[index].name;
    }

    public Sprite GetSpriteByIndex(int index)
    {
        return spriteObjArray[index];
    }
}
