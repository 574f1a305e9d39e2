/*
 * Resets the boss time slider's scale to one, then hides that slider and its companion object.
 */
using UnityEngine;

public class BossShanShuo : MonoBehaviour
{
    
    public void shanshuojieshu()
     {
        BossManager._instance.bossTimeSlider.transform.localScale = new Vector3(1, 1, 1);
        BossManager._instance.bossTimeSlider.SetActive(false);
        BossManager._instance.bossTimeSliderTu.SetActive(false);
     }

}
