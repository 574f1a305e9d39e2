/*
 * Wraps the AnySDK ads plugin so the game can show rewarded ads behind a lock overlay. Start
 * registers this component as the plugin's listener, picks a scene id for the current channel and
 * preloads an ad. ShowAd shows the overlay before asking the plugin to play. Plugin events come
 * back through AdsExternalCall, which closes the overlay on error or fires the reward callback and
 * preloads again. All state is static, so every instance shares one overlay, tip menu and
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using anysdk;

public class AnysdkAds : MonoBehaviour
{
	//TGAds
	private static string sceneId;
	private static bool isShow = false;
	private static AnySDKAds ads = AnySDKAds.getInstance();
	private static AnySDKParam data;
	private static GameObject lockGo = null;
	private static GameObject tipMenu = null;
	public static Action<String> adRewardSuccessCallback = null;

	void Start()
	{
		// The plugin calls back by method name, so renaming AdsExternalCall breaks event delivery.
		ads.setListener(this, "AdsExternalCall");
		AnysdkAds.sceneId = GetTGScenceId();
		AnysdkAds.data = new AnySDKParam(AnysdkAds.sceneId);
		PreloadAd();
	}

	void Update()
	{
	}

	void AdsExternalCall(String msg)
	{
		Debug.Log("AdsExternalCall(" + msg + ")");
		Dictionary<String,String> parameterMap = AnySDKUtil.stringToDictionary(msg);
		// A message without a "code" or "msg" key throws here, and so does a non-numeric code.
		int nCode = Convert.ToInt32(parameterMap["code"]);
		String sContent = parameterMap["msg"];
		switch(nCode)
		{
			case AnySDKAds.AdsPlayerClosed:      // 播放器被关闭
				break;
			case AnySDKAds.AdsPlayerError:       // 播放器播放错误
				CloseLockUI();
				break;
			case AnySDKAds.AdsLoadContentDone:   // 加载广告完成
				break;
			case AnySDKAds.AdsLoadContentError:  // 加载广告发生错误
				break;
			case AnySDKAds.AdsStarted:           // 广告开始播放
				break;
			case AnySDKAds.AdsStopped:           // 广告播放结束
				break;
			case AnySDKAds.AdsPaused:            // 广告暂停
				break;
			case AnySDKAds.AdsResumed:           // 广告恢复
				break;
			case AnySDKAds.AdsContentAdded:      // 广告已插入
				break;
            // Reward and close events run the same steps: the callback is invoked with "aa", the
            // tip menu is hidden and another ad is preloaded.
            case AnySDKAds.AdsRewardSucceed:
                {
                    adRewardSuccessCallback("aa");
                    CloseTipMenu1();
                    PreloadAd();
                    break;
                }
		default:break;
        case AnySDKAds.AdsCloseSucceed:
            {
                adRewardSuccessCallback("aa");
                CloseTipMenu1();
                PreloadAd();
                break;
            }
		}
	}

	public static string GetTGScenceId()
	{
		string ret = "YOUR_TG_SCENE_ID_ALL_PLATFORM";
		// The default id is used unless the channel matches; for example, channel "anysdk" with
		// sub-channel "xyz" keeps the default.
		if (SDKManager.curChannelId == "anysdk")
		{
			if (SDKManager.subChannelId == "ysdk")
			{
				ret = "YOUR_TG_SCENE_ID_YSDK";
			}
			else if (SDKManager.subChannelId == "yyh")
			{
				ret = "YOUR_TG_SCENE_ID_YYB";
			}
		}
		else if (SDKManager.curChannelId == "ios")
		{
			ret = "YOUR_TG_SCENE_ID_IOS";
		}
        else if (SDKManager.curChannelId == "google")
        {
            ret = "YOUR_TG_SCENE_ID_GOOGLE";
        }
		return ret;
	}

	public static void PreloadAd()
	{
		ads.callFuncWithParam("preloadAd", (List<AnySDKParam>)null);
	}

	public static void ShowAd()
	{
		OpenLockUI();
		// If no ad is ready, the overlay is closed and a preload is requested, so a later call can
		// succeed.
		bool couldShowAd = ads.callBoolFuncWithParam("couldShowAd", data);
		if(couldShowAd)
		{
			ads.callFuncWithParam("showAd", data);
		}
		else
		{
			CloseLockUI();
			PreloadAd();
		}
	}

	public static void OpenLockUI()
	{
		isShow = true;
		if (lockGo != null)
		{
			lockGo.SetActive(isShow);
		}
	}

	public static void CloseLockUI()
	{
		isShow = false;
		if (lockGo != null)
		{
			lockGo.SetActive(isShow);
			GameManger._instance.fuHuoTimeDaoJiShi.gameObject.SetActive(false);
            GameManger._instance.fuHuoBtn.SetActive(false);
		}
		// These game-over steps run even when no overlay object was set.
		GameManger.GameOver = true;
		GameManger._instance.RecoverBtn();
	}

	public static void OpenTipMenu()
	{
		if (tipMenu != null)
		{
			tipMenu.SetActive(true);
			tipMenu.GetComponent<UiMenu>().enabled = true;
		}
	}


	public void CloseTipMenu()
	{
		if (tipMenu != null)
		{
			// Only the UiMenu component is disabled, so the menu stays visible; CloseTipMenu1
			// hides the whole object.
			tipMenu.GetComponent<UiMenu>().enabled = false;
		}
	}

	public void CloseTipMenu1()
	{
		if (tipMenu != null)
		{
			tipMenu.SetActive(false);
		}
	}

	public static void AdRewardSuccessCallback(Action<string> cb)
	{
		adRewardSuccessCallback = cb;
	}

	public static void SetLockGo(GameObject go)
	{
		// Passing null makes the overlay toggles in OpenLockUI and CloseLockUI do nothing.
		lockGo = go;
	}

	public static void SetTipMenu(GameObject tip)
	{
		tipMenu = tip;
	}
}
