using UnityEngine;
using DG.Tweening;

// 辰年boss的地板：从远处飞向玩家；被打中的地板飞走并删除；boss死后全部停下并消失
public class BossChenNianFloorMove : MonoBehaviour
{
    public float speed = 30f;

    private bool isGone;

    void Update()
    {
        if (isGone || speed <= 0)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, playercontrol._instance.transform.position, speed * Time.deltaTime);
    }

    /// <summary>
    /// 被玩家打中：飞到目标位置后删除
    /// </summary>
    public void MoveTo(Vector3 pos)
    {
        isGone = true;
        transform.DOMove(pos, 0.15f).OnComplete(() => Destroy(gameObject));
    }

    /// <summary>
    /// boss死了：停下，落下后删除
    /// </summary>
    public void BossDie()
    {
        isGone = true;
        transform.DOMove(transform.position + Vector3.down * 10f, 1f).OnComplete(() => Destroy(gameObject));
    }

    void OnDestroy()
    {
        floorcreat.floorlist.Remove(gameObject);
        floorcreat.movelist.Remove(gameObject);
        for (int i = 0; i < transform.childCount; i++)
        {
            floorcreat.enmylist.Remove(transform.GetChild(i).gameObject);
        }
    }
}
