/*
 * Kills the player's cross tween without completing it, resets the cross display's scale, and
 * hides it along with the cross image.
 */
using UnityEngine;
using DG.Tweening;

public class crosstushanshuo : MonoBehaviour {
    public void shanshuojieshu()
    {
        playercontrol._instance.crosstweener.Kill(false);
        playercontrol._instance.crossshow.transform.localScale=new Vector3(1, 1, 1);
        playercontrol._instance.crossshow.SetActive(false);
        playercontrol._instance.crosstu.transform.gameObject.SetActive(false);
    }
}
