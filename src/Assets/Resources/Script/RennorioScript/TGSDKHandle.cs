/*
 * Drives video ads through Together.TGSDK, showing a lock overlay while an ad is pending and a tip
 * menu when loading or showing fails. ShowAd rolls a random number that may hand the request to
 * DSDKManager. Otherwise it opens the lock and then initializes the SDK on first use, or shows an
 * ad, or preloads one. The isShow flag links these steps: OpenLockUI sets it, the ad-loaded
 * callbacks call Show only while it is set, and Show and CloseLockUI clear it. The GameObjects and
 * Text are supplied beforehand by the Set methods and are skipped when null.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TGSDKHandle
{
	private static bool isInit = false;
	private static bool isShow = false;
	private static string tgsdkId;
	private static string sceneId;

	private static GameObject lockGo;
	private static GameObject TipMenu;
	private static Text logText;
		
	/// <summary>
	/// Each call replaces the callbacks rather than adding to them, and takes the app and scene IDs
	/// from SDKManager's channel fields.
	/// </summary>
	public static void Initialize()
	{
		isInit = true;
		tgsdkId = GetTGId();
		sceneId = GetTGScenceId ();
		Together.TGSDK.Initialize(tgsdkId);
		Together.TGSDK.PreloadAdSuccessCallback = (ret) =>
		{
		};
		Together.TGSDK.PreloadAdFailedCallback = (error) =>
		{
			OpenTipMenu ();
		};
		Together.TGSDK.CPAdLoadedCallback = (ret) =>
		{
			// An ad that finishes loading while the lock is open is shown at once. This is how a
			// first ShowAd that had to initialize the SDK still ends up displaying an ad.
			if (isShow) {
				Show();
			}
		};
		Together.TGSDK.VideoAdLoadedCallback = (ret) =>
		{
			if (isShow) {
				Show();
			}
		};
		Together.TGSDK.AdShowSuccessCallback = (ret) =>
		{
			CloseLockUI ();
		};
		Together.TGSDK.AdShowFailedCallback = (error) =>
		{
			OpenTipMenu ();
		};
		Together.TGSDK.AdCompleteCallback = (ret) =>
		{
		};
		Together.TGSDK.AdCloseCallback = (ret) =>
		{
		};
		Together.TGSDK.AdClickCallback = (ret) =>
		{
		};
		Together.TGSDK.AdRewardFailedCallback = (ret) =>
		{
		};

		PreloadAd ();
	}


	public static void PreloadAd()
	{
		if (!isInit)
		{

			return;

		}
		Together.TGSDK.PreloadAd();
	}
		
	public static void ShowAd()
	{
		bool isTouTiao = false;
		bool isYomob = false;


		// Random.Range with int arguments excludes the upper bound, so num runs from 0 to 100.
		int num =UnityEngine.Random.Range (0, 101);

		if (!DSDKManager.isMultiAds) {
			MonoSingleton<DSDKManager>.Instance.ShowVideoAd();
			return;
		}

		// Example: with mYomobProb 30 and mTouTiaoProb 20, rolls 0–29 take the first branch,
		// 80–100 go to DSDKManager, and 30–79 take neither. Every roll outside the DSDKManager
		// range continues to the TGSDK path below.
		if (num >= 0 && num < GameSetting.mYomobProb) {
			isYomob = true;
		} else if (num >= 100 - GameSetting.mTouTiaoProb	) {
			isTouTiao = true;
		}


		if (isTouTiao) {
			MonoSingleton<DSDKManager>.Instance.ShowVideoAd ();
			return;
		}


		OpenLockUI ();

		if (!isInit)
		{
			Initialize ();

		}
		else {
			// When no ad is ready, the lock stays open and the preload's loaded callback shows the
			// ad later.
			bool couldShow =Together.TGSDK.CouldShowAd(sceneId);
			if (couldShow) {
				Show ();
			} else {
				PreloadAd ();
			}
		}

	}


	public static void Show()
	{
		if (Together.TGSDK.CouldShowAd(sceneId))
		{
			Together.TGSDK.ShowAd(sceneId); 
			isShow = false;
		}
	}

	public static void OpenLockUI()
	{
		//打开加载动画
		isShow = true;
		if (lockGo != null) {
			lockGo.SetActive (isShow);
		}
	}
		
	public static void CloseLockUI()
	{
		isShow = false;
		if (lockGo != null) {
			lockGo.SetActive (isShow);
			if (SceneManager.GetActiveScene ().buildIndex != 2) {
				GameManger._instance.fuHuoTimeDaoJiShi.gameObject.SetActive (false);
				GameManger._instance.fuHuoBtn.SetActive (false);

			}
		}
		// Outside build index 2, a shown ad also sets GameOver and calls RecoverBtn, even when no
		// lock object was set.
		if (SceneManager.GetActiveScene ().buildIndex != 2) {
			GameManger.GameOver = true;
			GameManger._instance.RecoverBtn ();
		}
	}

	//保存观看回调

	public static void AdRewardSuccessCallback(Action<string> cb)
	{
		Together.TGSDK.AdRewardSuccessCallback=cb;
	}

	//设置遮罩go
	public static void SetLockGo(GameObject go)
	{
		lockGo = go;
	}

	public static void SetTipMenu(GameObject tipMenu)
	{
		TipMenu = tipMenu;
	}

	public static void SetLogText(Text text)
	{
		logText = text;
	}

	private static void ShowLog(string msg)
	{
		if (logText == null) {
			return;
		}
		logText.text += msg;
	}

	public static string GetTGId()
	{
		string tgsdkId = "YOUR_TGSDK_APP_ID";
		// The default ID is kept unless the channel or sub-channel matches one of the listed
		// cases, and GetTGScenceId makes the same choice.
		if (SDKManager.curChannelId == "anysdk") {
			if (SDKManager.subChannelId == "ysdk") {
				tgsdkId = "YOUR_TGSDK_APP_ID_YSDK";
			} else if (SDKManager.subChannelId == "yyh") {
				tgsdkId = "YOUR_TGSDK_APP_ID_YYH";
			}
		} else if (SDKManager.curChannelId == "ios") {
			tgsdkId = "YOUR_TGSDK_APP_ID_IOS";
		} else if (SDKManager.curChannelId == "google") {
			tgsdkId = "YOUR_TGSDK_APP_ID_GOOGLE";
		}
		return tgsdkId;
	}

	public static string GetTGScenceId()
	{
		string sceneId = "YOUR_TGSDK_SCENE_ID";
		if (SDKManager.curChannelId == "anysdk") {
			if (SDKManager.subChannelId == "ysdk") {
				sceneId = "YOUR_TGSDK_SCENE_ID_YSDK";
			} else if (SDKManager.subChannelId == "yyh") {
				sceneId = "YOUR_TGSDK_SCENE_ID_YYH";
			}
		} else if (SDKManager.curChannelId == "ios") {
			sceneId = "YOUR_TGSDK_SCENE_ID_IOS";
		} else if (SDKManager.curChannelId == "google") {
			sceneId = "YOUR_TGSDK_SCENE_ID_GOOGLE";
		}
		return sceneId;
	}

	public static void OpenTipMenu()
	{
		if (TipMenu != null) {
			TipMenu.SetActive (true);
			TipMenu.GetComponent<UiMenu> ().enabled = true;
		}
	}

	public static void ClosedTipMenu()
	{
		if (TipMenu != null) {
			TipMenu.SetActive (false);
		}
	}

}
