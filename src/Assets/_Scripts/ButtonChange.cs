/*
 * Restores time scale to 1 and hides the player controller's fangchuban object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonChange : MonoBehaviour {

	public void TimeScaleRecover()
    {
        Time.timeScale = 1f;
        playercontrol._instance.fangchuban.SetActive(false);
    }

}
