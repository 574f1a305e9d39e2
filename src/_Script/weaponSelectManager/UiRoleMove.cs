using DG.Tweening;
using UnityEngine;

/// <summary>
/// 挂在武器界面（WeaponMenu）上：打开时角色移到武器界面的位置，关闭时回到原位
/// </summary>
public class UiRoleMove : MonoBehaviour
{
    public Transform mRole;      //要移动的角色
    public Vector3 mMovePos;     //武器界面里角色的位置

    private Vector3 mStartPos;
    private bool mIsPosSaved;
    private Tween mTween;

    public void OnEnable()
    {
        if (!mIsPosSaved)
        {
            mStartPos = mRole.localPosition;
            mIsPosSaved = true;
        }
        mTween.Kill();
        mTween = mRole.DOLocalMove(mMovePos, 0.5f);
    }

    void OnDisable()
    {
        mTween.Kill();
        if (mIsPosSaved)
        {
            mRole.localPosition = mStartPos;
        }
    }
}
