/// <summary>
/// Wraps a nested enum that lists the three weapon kinds; nothing else.
/// </summary>
public class MyWeaponType
{
    public enum Weapontype//武器枚举
    {
        bairen,
        daokuang,
        xueji,

    }
}
