/*
 * Flies a difficulty UI element to its matching toggle in three steps, each started from the
 * previous tween's OnComplete. The element tweens to the toggle over 1s, then its first child
 * scales to 1 over 0.5s, and then it hides itself and reveals the toggle with its particle effect.
 */
using DG.Tweening;
using UnityEngine;

public class UiDifficulty : MonoBehaviour
{
    private Tweener myTweener;

    private ParticleSystem mParticle;

    public int nanDuTag;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void InitUiEffect()
    {
    }

    public void UiMove()
    {
        myTweener = base.transform.DOMove(Uimanager._instance.nanDuTogoole[nanDuTag].transform.position, 1f).SetEase(Ease.InExpo);
        myTweener.OnComplete(PlayParticle);
    }

    public void PlayParticle()
    {
        base.transform.GetComponent<Animator>().enabled = false;
        myTweener = base.transform.GetChild(0).transform.DOScale(1f, 0.5f);
        myTweener.OnComplete(ClosedSelf);
    }

    public void ClosedSelf()
    {
        base.transform.gameObject.SetActive(false);
        // Resets to the parent's origin so the next UiMove starts from there.
        base.transform.localPosition = new Vector3(0f, 0f, 0f);
        Uimanager._instance.nanDuTogoole[nanDuTag].gameObject.SetActive(true);
        Uimanager._instance.nanDuTogoole[nanDuTag].transform.GetChild(1).GetComponent<ParticleSystem>().Play();
        Uimanager._instance.ModeDangban.SetActive(false);
        // Tag 0 also reveals toggle index 4.
        if (nanDuTag == 0)
        {
            Uimanager._instance.nanDuTogoole[4].gameObject.SetActive(true);
        }
    }
}
