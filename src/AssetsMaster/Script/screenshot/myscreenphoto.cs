/*
 * Captures a region of the rendered screen into a static Texture2D when run as a coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class myscreenphoto : MonoBehaviour {
    public static myscreenphoto _instance;
    public int capwidth = 700; //保存截图宽度
    public int capheight = 500;//保存截图高度

    public int capx;
    public int capy;
    public static Texture2D screenTexture; //截图
    public Image fuwen;

	Texture2D smallScreenTexture;
	Texture2D capTexture;
	public static string image_num;

    void Awake() {
        _instance = this;

		// Both textures are sized once here, so later changes to the screen or to capwidth and
		// capheight do not resize them.
		smallScreenTexture = new Texture2D ((int)(Screen.width * 0.8f), (int)(Screen.height * 0.5f), TextureFormat.RGB24, true);
		capTexture = new Texture2D (capwidth, capheight, TextureFormat.RGB24, true);	

    }
		


    public IEnumerator getScreenTexture () {
		Debug.Log ("截屏");
        // ReadPixels needs the frame to be finished, hence the wait.
        yield return new WaitForEndOfFrame ();

		if (Screen.width < 1080) {
			screenTexture = smallScreenTexture;
			screenTexture.ReadPixels (new Rect ((int)(Screen.width * 0.1f), (int)(Screen.height * 0.405f), screenTexture.width, screenTexture.height), 0, 0, false);
		} else {
			screenTexture = capTexture;
			// Centres the capture against a 1080 by 1920 layout: at 1440 by 2560, capx and capy
			// shift by 180 and 320.
			screenTexture.ReadPixels (new Rect (capx + Mathf.Abs (Screen.width - 1080) / 2, capy + Mathf.Abs (Screen.height - 1920) / 2, screenTexture.width, screenTexture.height), 0, 0, false);
		}

        screenTexture.Apply ();
    }
        

}
