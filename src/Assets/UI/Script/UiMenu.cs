using DG.Tweening;
using UnityEngine;

/// <summary>
/// 弹出菜单（playModleMenu、KeZhanPage、mBindPage、NewYearPanel、TipMenu、武器属性页等）
/// enabled = true 打开菜单（弹出动画），enabled = false 或 ClosedMenu() 关闭菜单
/// </summary>
public class UiMenu : MonoBehaviour
{
    private Vector3 mScale;
    private bool mIsScaleSaved;
    private Tween mTween;

    void OnEnable()
    {
        if (!mIsScaleSaved)
        {
            mScale = transform.localScale;
            mIsScaleSaved = true;
        }
        mTween.Kill();
        //从小到大弹出
        float k = 0f;
        transform.localScale = Vector3.zero;
        mTween = DOTween.To(() => k, x => { k = x; transform.localScale = mScale * x; }, 1f, 0.2f);
    }

    void OnDisable()
    {
        mTween.Kill();
        if (mIsScaleSaved)
        {
            transform.localScale = mScale;
        }
        //只关掉了组件（物体还显示着）时，菜单跟着隐藏
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
    }

    //关闭菜单
    public void ClosedMenu()
    {
        enabled = false;
        gameObject.SetActive(false);
    }
}
