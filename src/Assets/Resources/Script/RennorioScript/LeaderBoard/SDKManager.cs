/*
 * Static hub for the platform social service, channel-based feature switches, saves through a
 * NativeMedia instance, and one-time reward codes that arrive in opened URLs. Login authenticates
 * the local user and, on success, fills userInfo and flags loadscence as logged in. Leaderboard
 * and achievement calls go straight to Social and only log their results. LoadData and
 * SaveGameData do nothing until SetNativeMedia has stored an instance, and both use the same
 * dataFileName slot. OnFocusWXPublic validates a code and hands its amount to AddHunHuoByCode
 * through shared static fields.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class SDKManager
{
	/// <summary>
	/// Mirrors the last Authenticate result and stays false until Login's callback has run.
	/// </summary>
	public static bool loginState;
	static NativeMedia _nativeMedia;
	public static JsonData userInfo = new JsonData();
	public static string curChannelId = "anysdk";
	public static string subChannelId = "heimai";
	/// <summary>
	/// These lists are consulted only when curChannelId is "anysdk"; a subChannelId found in a list
	/// switches that feature off.
	/// </summary>
	static string[] notShowADChannel = new string[] { "noADs","huawei_single", "vivo_single"};
	static string[] notShowHeimai = new string[] { "vivo_single", "OPPO_single"};
	static string[] notShowSyronix = new string[] { "huawei_single", "vivo_single", "OPPO_single"};
	static string dataFileName = "bddc1a11e84ca0c9ade5b85685890dce";
	/// <summary>
	/// Holds the amount from the last accepted URL code until AddHunHuoByCode can apply it, then it
	/// is reset to 0.
	/// </summary>
	static ObscuredInt addHunHuoNumByCode = 0;
	static string openUrlCode=string.Empty;


	/// <summary>
	/// While this is true, ReportProgress returns at once and no achievement progress is sent.
	/// </summary>
	static bool isCloseProgressFunc = true;

	/// <summary>
	/// 登录
	/// </summary>
	public static void Login()
	{
		Social.localUser.Authenticate (LoginResult);
	}

	static void AuthenticatingCallBack(bool success, string uname)
	{
		if (success) {
			Debug.Log ("Authenticating success : "+ uname);
		} else {
			Debug.Log ("Authenticating failed  " );
		}
	}

	static void LoginResult(bool success)
	{
		// loginState is also written on failure, so a failed retry clears an earlier success.
		loginState = success;
		Debug.Log ("*** LoginResult: success = " + success);
		if (success) {
			userInfo ["userName"] = Social.localUser.userName;
			userInfo ["id"] = Social.localUser.id;
			userInfo ["underage"] = Social.localUser.underage;
			Debug.Log (userInfo.ToJson ());
			loadscence.isLogin = true;
			Debug.Log ("isLogin*******" + loadscence.isLogin);
		}
	}

	/// <summary>
	/// 获取积分榜数据
	/// </summary>
	public static void GetLeaderBoardData(LeaderBoardType board)
	{
		Social.LoadScores (board.ToString (), GetLeaderBoardDataResult);
	}

	static void GetLeaderBoardDataResult(IScore[] data)
	{
		Debug.Log (JsonMapper.ToJson (data));
		Debug.Log ("排行榜人数:" + data.Length);
	}

	/// <summary>
	/// 显示积分框
	/// </summary>
	public static void ShowLeaderboardUI()
	{
		if (!Social.localUser.authenticated) {
			Debug.Log ("账号未登陆");
		}
		Social.ShowLeaderboardUI();
	}

	/// <summary>
	/// 上传分值到积分榜服务器上
	/// </summary>
	/// <param name="score">Score.</param>
	public static void ReportScore(long score,LeaderBoardType board)
	{
	}

	public static bool IsCanShowAD()
	{
		// Example: with "anysdk" and subChannelId "huawei_single" this returns false, while
		// IsCanShowHeimai returns true because that sub-channel is not in notShowHeimai. With the
		// defaults "anysdk" and "heimai", all three checks return true.
		if (curChannelId != "anysdk") return true;

		for (int i = 0; i < notShowADChannel.Length; i++) {
			if (notShowADChannel [i] == subChannelId)
				return false;
		}

		return true;
	}

	public static bool IsCanShowHeimai()
	{
		if (curChannelId != "anysdk") return true;

		for (int i = 0; i < notShowHeimai.Length; i++) {
			if (notShowHeimai [i] == subChannelId)
				return false;
		}

		return true;
	}

	public static bool IsCanShowSyronix()
	{
		if (curChannelId != "anysdk") return true;

		for (int i = 0; i < notShowSyronix.Length; i++) {
			if (notShowSyronix [i] == subChannelId)
				return false;
		}

		return true;
	}

	static void ReportScoreResult(bool success)
	{
		Debug.Log("*** ReportScoreResult: success = " + success);
	}

	/// <summary>
	/// 获取成就
	/// </summary>
	public static void GetAchievementsData()
	{
		if (!Social.localUser.authenticated) {
			Debug.Log ("账号未登陆");
		}
		
		Social.LoadAchievements (GetAchievementsDataResult);
	}

	static void GetAchievementsDataResult(IAchievement[] data)
	{
		Debug.Log ("成就个数:" + data.Length);
		Debug.Log (JsonMapper.ToJson (data));
	}

	/// <summary>
	/// 显示成就界面
	/// </summary>
	public static void ShowAchievementsUI()
	{
		if(!Social.localUser.authenticated)
		{
			Debug.Log("账号未登陆");
		}
		Social.ShowAchievementsUI();
	}

	/// <summary>
	/// 上传成就
	/// </summary>
	/// <param name="isComplete">If set to <c>true</c> is complete.</param>
	public static void ReportProgress(bool isComplete,AchievementType ach)
	{
		if (isCloseProgressFunc) {
			return;
		}

		if (Social.localUser.authenticated)
		{
			// A completed achievement reports 100 and an incomplete one 0, so no partial values
			// are ever sent.
			double value = isComplete?100.0f:0;

			Social.ReportProgress(ach.ToString(), value, ReportProgressResult);  //成就通过上传100来成功解锁
		}
	}

	static void ReportProgressResult(bool success)
	{
		Debug.Log("*** ReportProgressResult: success = " + success);
	}

	public static void SetNativeMedia(NativeMedia nativeMedia)
	{
		_nativeMedia = nativeMedia;
	}

	public static NativeMedia GetNativeMedia()
	{
		return _nativeMedia;
	}

	public static bool IsNativeInit()
	{
		if (_nativeMedia == null)
		{
			return false;
		}

		return true;
	}
		

	public static string dataName {
		get{ return dataFileName; }
	}

	/// <summary>
	/// 加载数据
	/// </summary>
	public static void LoadData()
	{
		// A load requested before SetNativeMedia is dropped, not queued.
		if (_nativeMedia == null)
		{
			return;
		}
		_nativeMedia.LoadData(dataFileName);


	}
	/// <summary>
	/// 第三方sdk加载存档数据回调
	/// </summary>
	public static void LoadDataResult(bool isOK, string data)
	{
		if (isOK)
		{
			Debug.Log("数据加载回调");
			// Order matters here: the task list is parsed from myuser.userTaskList, so myuser must
			// be replaced first, and loadFuWen runs after both are set. When isOK is false, the
			// in-memory data is left as it was.
			loadscence.myuser = JsonMapper.ToObject<myUser> (data);
			taskManager.mytaskList = JsonMapper.ToObject<List<task>> (loadscence.myuser.userTaskList);
			loadscence._instance.loadFuWen ();
			Debug.Log (taskManager.mytaskList);
		}
	}

	/// <summary>
	/// 保存游戏数据
	/// </summary>
	/// <param name="gameData">Game data.</param>
	public static void SaveGameData(string gameData)
	{
		if (_nativeMedia == null)
		{
			return;
		}

		_nativeMedia.SaveGameData(gameData, dataFileName);
	}

	public static void SaveGameDataResult(string result)
	{
		Debug.Log ("保存游戏数据回调"+result);
	}


	public static void OnFocusWXPublic(string url)
	{
		if (url.Contains ("hmninja://")) {
			string[] arr = url.Split (new string[]{ "//" }, StringSplitOptions.None);
			if (arr.Length > 1) {
				openUrlCode = arr [1];

				// Codes shorter than 16 characters are ignored.
				if (openUrlCode.Length < 16) {
					return;
				}
				
				// A code already recorded in ObscuredPrefs counts as redeemed, so each code pays
				// out only once.
				if (ObscuredPrefs.HasKey (openUrlCode)) {
					return;
				}
				addHunHuoNumByCode = GetHunHuoNumByCode (openUrlCode);
				AddHunHuoByCode ();
			}
		}
	}

	public static int GetHunHuoNumByCode(string code)
	{
		// Each of the fixed codes maps to a multiple of 1000, from 1000 to 10000. An empty or
		// unknown code gives 0, which AddHunHuoByCode ignores.
		if (code == string.Empty)
			return 0;
		if (code == "5f8d096431d28413")
			return 1000;
		if (code == "0298acb017796f9c")
			return 2000;
		if (code == "cf8ffdce7fd26759")
			return 3000;
		if (code == "65c6a1c70268eb2f")
			return 4000;
		if (code == "d6beac96f94e1982")
			return 5000;
		if (code == "002f252710efacdc")
			return 6000;
		if (code == "165a8e1853fda367")
			return 7000;
		if (code == "bed433a6f9ff233b")
			return 8000;
		if (code == "7ef8462a7f8dac40")
			return 9000;
		if (code == "6f23c87905958164")
			return 10000;
		return 0;
	}

	public static void AddHunHuoByCode()
	{
		if (addHunHuoNumByCode > 0) {
			// The reward is applied only in the "memu 2" scene; in any other scene the amount
			// stays pending in addHunHuoNumByCode.
			if (SceneManager.GetActiveScene().name==("memu 2")) {
				// The code is marked as used before the balance changes, and each label update is
				// skipped when its UI object is absent.
				ObscuredPrefs.SetInt (openUrlCode, 1);
				GameSetting.hunhuonum = GameSetting.hunhuonum + addHunHuoNumByCode;
				if (myfuwen._instance != null && myfuwen._instance.hunhuoui_text != null) {
					myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + string.Empty;
				}
				if (Uimanager._instance != null && Uimanager._instance.iaphunhuonum != null) {
					Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + string.Empty;
				}

				// Copying the new total into myuser before mSaveUser(true) is what persists it.
				// Clearing the pending amount means a second call adds nothing.
				loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
				addHunHuoNumByCode = 0;
				///保存魂火
				loadscence.mSaveUser (true);
			}
		}
	}

}
