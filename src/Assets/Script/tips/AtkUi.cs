/*
 * Tilts and slides a spawned popup sideways, alternating sides, and destroys it after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AtkUi : MonoBehaviour {
    static int randNum = 0;
    private Color textColor;
    float colorA;

    void Start()
    {
        DOTween.To(() => colorA, x => colorA = x, 0.0f, 2f);
        
        // Pitch in degrees: 40 by default, -70 for the two named boss types and 0 for the third,
        // and only in a boss scene.
        float fangxiang = 40;
        if (GameManger._instance.isBossScence)
        {
            if (BossManager._instance.isTanNianBoss || BossManager._instance.isWangNianBoss)
            {
                fangxiang = -70;
            }
            else if (BossManager._instance.isZhiNianBoss)
            {
                fangxiang = 0;
            }
        }
        // The static randNum blocks the left branch straight after a left, so two lefts never
        // occur in a row; the right branch can repeat.
        if (Random.Range(0, 2) == 0 && randNum == 0)
        {
            randNum = 1;
            transform.eulerAngles = new Vector3(fangxiang, -20, Random.Range(10, 30));
            transform.position = transform.position - transform.right;
            transform.DOLocalMove(transform.position - transform.right * 1.5f, 1.5f);
        }
        else
        {
            randNum = 0;
            transform.eulerAngles = new Vector3(fangxiang, 20, Random.Range(-10, -30));
            transform.position = transform.position + transform.right;
            transform.DOLocalMove(transform.position + transform.right * 1.5f, 1.5f);
        }
        Destroy(gameObject,2f);

    }
}
