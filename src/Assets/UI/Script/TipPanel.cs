using System;
using UnityEngine.UI;

/// <summary>
/// 提示面板（tipPanel、bossTip、helpMenu、GongGao）：显示、隐藏、带回调的提示；弹出和关闭同 UiMenu
/// </summary>
public class TipPanel : UiMenu
{
    public Text tipText;

    private Action<int> mCallBack;

    public void ShowPanel()
    {
        enabled = true;
        gameObject.SetActive(true);
    }

    //关闭面板（面板上的确定/关闭按钮），有回调时回调 0
    public void HidePanel()
    {
        ClosedMenu();
        if (mCallBack != null)
        {
            Action<int> cb = mCallBack;
            mCallBack = null;
            cb(0);
        }
    }

    public void Tip(string text, Action<int> cb)
    {
        tipText.text = text;
        mCallBack = cb;
        ShowPanel();
    }
}
