using DG.Tweening;
using UnityEngine;

/// <summary>
/// 招魂界面的武器模型：按住吸取时（ishand）飞到手上，InitPos 从原位出现，ResetPos 回到原位
/// </summary>
public class weaponMove : MonoBehaviour
{
    public int weaponId;     //模型编号，weaponSelectUi 按它找模型
    public int weaponType;   //武器类型 0-8：0-2 白刃，3-5 刀狂，6-8 雪姬
    public bool ishand;      //被吸到手上

    private Transform mParent;
    private Vector3 mStartPos;
    private Vector3 mStartScale;
    private bool mIsPosSaved;
    private bool mIsFlying;
    private Tween mTween;

    void SavePos()
    {
        if (!mIsPosSaved)
        {
            mParent = transform.parent;
            mStartPos = transform.localPosition;
            mStartScale = transform.localScale;
            mIsPosSaved = true;
        }
    }

    //在原位从小变大出现
    public void InitPos()
    {
        ResetPos();
        transform.localScale = Vector3.zero;
        mTween = transform.DOScale(mStartScale.x, 0.25f);
    }

    //回到原来的位置
    public void ResetPos()
    {
        SavePos();
        mTween.Kill();
        mIsFlying = false;
        if (transform.parent != mParent)
        {
            transform.SetParent(mParent);
        }
        transform.localPosition = mStartPos;
        transform.localScale = mStartScale;
    }

    void Update()
    {
        if (!ishand)
        {
            mIsFlying = false;
            return;
        }
        //招魂界面的模型（不是抽屉盒子里复制出来的）飞到手上，到了挂在手下面
        if (!mIsFlying && MyWeaponGM._instance.weaponsModel.Contains(gameObject))
        {
            SavePos();
            mIsFlying = true;
            mTween.Kill();
            Transform hand = MyWeaponGM._instance.Hand.transform;
            mTween = transform.DOMove(hand.position, 0.5f).OnComplete(() =>
            {
                transform.SetParent(hand);
                MyWeaponGM._instance.weaponuiManager.ZYHandeChild.Add(gameObject);
            });
        }
    }
}
