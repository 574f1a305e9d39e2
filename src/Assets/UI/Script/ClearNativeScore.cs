using System;
using UnityEngine;

/// <summary>
/// 和 Uimanager 挂在菜单相机上：新版本第一次运行时把本地分数清零一次（Uimanager.OnRxUpdateClearScore），然后回调
/// </summary>
public class ClearNativeScore : MonoBehaviour
{
    public void CheckReset(Action cb)
    {
        GetComponent<Uimanager>().OnRxUpdateClearScore();
        if (cb != null)
        {
            cb();
        }
    }
}
