using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示面板（tipPanel、bossTip、helpMenu、GongGao）：显示、隐藏、带回调的提示
/// </summary>
public class TipPanel : MonoBehaviour
{
    public Text tipText;

    private Action<int> mCallBack;
    private Tween mTween;
    private Vector3 mScale;
    private bool mIsScaleSaved;

    public void ShowPanel()
    {
        gameObject.SetActive(true);
        if (!mIsScaleSaved)
        {
            mScale = transform.localScale;
            mIsScaleSaved = true;
        }
        //从小到大弹出
        mTween.Kill();
        float k = 0f;
        transform.localScale = Vector3.zero;
        mTween = DOTween.To(() => k, x => { k = x; transform.localScale = mScale * x; }, 1f, 0.2f);
    }

    //关闭面板（面板上的确定/关闭按钮），有回调时回调 0
    public void HidePanel()
    {
        mTween.Kill();
        if (mIsScaleSaved)
        {
            transform.localScale = mScale;
        }
        gameObject.SetActive(false);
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
