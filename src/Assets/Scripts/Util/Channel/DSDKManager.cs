/*
 * Bridges the game to an Android SDK through the current Unity activity. Public methods forward
 * login, logout, exit, share, pay, toast and video-ad requests as Java calls. OnDSDKMsg takes an
 * event as a JSON string and dispatches on eventName to handlers that update login state, stop the
 * ad timers and raise the public Action events. Most entry points return at once unless the static
 * isUsing flag is set. Payment may first fetch an order number through DNetController, and token
 * checks are posted through DNetworkManager. LockManager locks throttle repeated login and pay
 * calls, and TimerManager timers bound how long the ad overlay stays up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// SDKManager
/// </summary>
public class DSDKManager : MonoSingleton<DSDKManager> {
    /// <summary>
    /// False by default; while it is false the guarded methods do nothing, and channel and
    /// channelId keep their "editor" values.
    /// </summary>
    public static bool isUsing = false;

    /// <summary>
    /// Set by a login success and cleared only by a logout with eventCode 1; PayByProduct reads it
    /// when the login-for-pay metadata is "yes".
    /// </summary>
    private bool mLogined = false;
    private DLoginRet mDLoginRet = new DLoginRet();
    private bool mIsInitAd = false;
    /// <summary>
    /// Only StartAdTimer creates it; StopAdTimer kills it and nulls the field so that a fresh one
    /// can be made.
    /// </summary>
    private Timer adTimer;
    /// <summary>
    /// Ten-second guard started by ShowVideoAd; if no ad outcome event arrives first, its end hides
    /// adLock.
    /// </summary>
    private Timer adTimeoutTimer;

    /// <summary>
    /// Optional overlay shown while an ad request is pending; SetAdLock skips it when it is
    /// unassigned.
    /// </summary>
    public GameObject adLock;

    public Action<DLoginRet> onLoginSucc; //成功
    public Action onLoginCancel; //取消
    public Action<int> onLogout; //注销
    public Action onLoginFail; //失败

    public Action onExitCancel; //退出取消
    public Action onExitConfirm; //退出确定

    public Action onPaySucc; //支付成功
    public Action<string> onPayFail; //支付失败

    public Action<string> onShowVideoAdFailed; //视频加载失败
    public Action<DAdInfo> onVideoAdClose; //视频关闭

    public static string Version = "5.11";

    public static bool isMultiAds = true;

    private static Dictionary<string, int> cz;

    /// <summary>
    /// These stay at "editor" unless Init reads the real values; Channel is sent as channelId in
    /// the bill-number request.
    /// </summary>
    private string channel = "editor";
    private string channelId = "editor";
    public string Channel{get { return channel; } }
    public string ChannelId { get { return channelId; } }

    /// <summary>
    /// Resolved when the component is constructed; on any platform other than Android it is null.
    /// </summary>
    AndroidJavaObject jo = Application.platform != RuntimePlatform.Android ? null : new AndroidJavaClass("com.unity3d.player.UnityPlayer")
        .GetStatic<AndroidJavaObject>("currentActivity");

    public static string buildChannel = string.Empty;

    /// <summary>
    /// 第一步
    /// 初始化 
    /// </summary>
    public void Init() {
        if (!isUsing) return;
        // Both values are read through the Java getMetaDataValue method on the activity.
        channelId = jo.Call<string>("getMetaDataValue", "channelId");
        channel = jo.Call<string>("getMetaDataValue", "channel");
    }

    /// <summary>
    /// 第二步
    /// 登陆
    /// </summary>
    public void Login() {
        if (!isUsing) return;
        // Allows one login per 2 seconds of unscaled time: a call at t=5.0 locks until 7.0, so a
        // call at 6.1 returns without calling Java.
        if (!LockManager.TryLock("SDKLoginLock", 2, true)) {
            return;
        }
        jo.Call("login");
    }

    public void Logout() {
        if (!isUsing) return;
        jo.Call("logout");
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void Exit() {
        if (!isUsing) return;
        jo.Call("exit");
    }

    /// <summary>
    /// 分享图片
    /// </summary>
    /// <param name="picName"></param>
    public void ShareImg(string picName) {
        // Only the path <persistentDataPath>/<picName>.png is passed to Java; no file is written
        // here.
        var savePath = string.Format("{0}/{1}.png", Application.persistentDataPath, picName);
        jo.Call("shareImg", savePath);
    }

    /// <summary>
    /// 分享链接
    /// </summary>
    /// <param name="url"></param>
    /// <param name="title"></param>
    /// <param name="subject"></param>
    public void ShareUrl(string url, string title, string subject) {
        if (!isUsing) return;
        jo.Call("shareUrl", url, title,subject);
    }

    public void PayByProduct(DProductInfo productInfo) {
        if (!isUsing) return;
        //先判断玩家网络通不通 先获取网络情况
        //没网就直接return

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            //没网
            ShowMsg("没有网络");
            // Failing through onPayFail lets the caller's failure handling run, even though
            // nothing reached the SDK.
            OnPayFail("没有网络");
            return;
        }

        //然后判断后台是否配置登陆支付
        //有的话判断 这里只考虑判断已经登陆和没登陆，如果没登陆就立即唤起登陆界面
        var isToLoginForPay = jo.Call<string>("getMetaDataValue", "isToLoginForPay");
        // Only the exact string "yes" turns on the login-before-pay check; any other value, null
        // included, skips it.
        if (isToLoginForPay == "yes")
        {
            //表示要判断
            if (mLogined == false)
            {
                //表示没登陆
                Login();
                // Login is started and this purchase fails at once, so the player must start the
                // payment again after logging in.
                OnPayFail("未登录");
                return;
            }
        }


        // Pay is throttled like login: a second purchase within 2 unscaled seconds is dropped
        // without any callback.
        if (!LockManager.TryLock("SDKPayByProductLock",2, true)) {
            return;
        }
        var tradeUrl = jo.Call<string>("getMetaDataValue", "tradeUrl");
        // An empty tradeUrl sends the product straight to the SDK. Otherwise an order number and
        // access key are fetched first and merged into productInfo.
        if (string.IsNullOrEmpty(tradeUrl))
        {
            //没有使用我们的下单服务器
            jo.Call("payByProduct", JsonUtility.ToJson(productInfo));
        }
        else
        {
            //使用我们的下单服务器
            ShowMsg("正在获取订单号");
            // The callback writes into the captured productInfo, so the JSON sent to Java carries
            // transNo and accessKey. On error, the network layer has already shown a toast.
            MonoSingleton<DNetController>.Instance.GetBillNo(productInfo, (bool isErr, DResultClass res) => {
                if (!isErr)
                {
                    productInfo.transNo = res.billNoChange.orderNumber;
                    productInfo.accessKey = res.billNoChange.accessKey;
                    jo.Call("payByProduct", JsonUtility.ToJson(productInfo));
                }
                else
                {
                    OnPayFail("订单号获取失败");
                }
            });
        }
    }

    public void ShowMsg(string msg) {
        jo.Call("showToast", msg);
    }

    /// <summary>
    /// Shows the overlay and starts the timeout first. If ads are not set up yet it asks Java to
    /// init them, and OnInitAdSucc calls this again to show the ad. The running timeout is kept,
    /// because StartAdTimeOut only creates one when none exists.
    /// </summary>
    public void ShowVideoAd() {
        SetAdLock(true);
        StartAdTimeOut();
        if (!mIsInitAd) {
            InitAd();
            return;
        }
        _ShowVideoAd();
    }
    private void _ShowVideoAd() {
        jo.Call("showVideoAd");
    }

    private void InitAd() {
        jo.Call("initAd");
    }

    /// <summary>
    /// 事件监听
    /// </summary>
    /// <param name="json"></param>
    public void OnDSDKMsg(string json) {
        var dBaseInfo = new DBaseInfo();
        // FromJsonOverwrite fills only the fields present in the JSON; a message without eventName
        // leaves it null, and the switch sends null to the default case, which ignores it.
        JsonUtility.FromJsonOverwrite(json, dBaseInfo);

        switch (dBaseInfo.eventName) {
            case "onLoginSucc":
                OnLoginSucc(dBaseInfo);
                break;

            case "onLoginCancel":
                OnLoginCancel();
                break;

            case "onLogout":
                OnLogout(dBaseInfo);
                break;

            case "onLoginFail":
                OnLoginFail();
                break;

            case "onExitCancel":
                OnExitCancel();
                break;

            case "onExitConfirm":
                OnExitConfirm();
                break;

            case "checkAccessToken":
                CheckAccessToken(dBaseInfo);
                break;

            case "onPayFail":
                OnPayFail(dBaseInfo.eventData);
                break;

            case "onPaySucc":
                OnPaySucc();
                break;

            case "onInitAdSucc":
                OnInitAdSucc();
                break;

            case "onInitAdFail":
                OnInitAdFail(dBaseInfo.eventData);
                break;

            case "onShowVideoAdFailed":
                OnShowVideoAdFailed(dBaseInfo.eventData);
                break;

            case "onVideoAdClose":
                OnVideoAdClose(dBaseInfo);
                break;

            default:
                break;
        }
    }

    //广告定时器开启，因为网络问题，导致视频加载不出来，先尝试一次，3秒后再试一次
    private void StartAdTimer() {
        if (adTimer == null) {
            // With a 3-second duration and the default loop count, the show call runs on the first
            // tick (OnStart) and again once 3 scaled seconds pass (OnComplete). OnEnd then kills
            // the timer.
            adTimer = TimerManager.Get(3).OnStart((Timer tempTimer) => {
                _ShowVideoAd();
            }).OnComplete((Timer tempTimer) => {
                _ShowVideoAd();
            }).OnEnd((Timer tempTimer) => {
                StopAdTimer();
            });
        }
    }

    //销毁定时器
    private void StopAdTimer() {
        if (adTimer != null) {
            // Kill sends the timer back to TimerManager's pool, and a later Get may hand that
            // object to other code, so the field must be cleared.
            adTimer.Kill();
        }
        adTimer = null;
    }

    //将显示视频使用计时器计时，如果10秒后没有回复加载失败的话，就解锁
    private void StartAdTimeOut() {
        if (adTimeoutTimer == null) {
            // Counts scaled game time, since SetUpdate is not called. Its end path nulls the
            // field, so the next ShowVideoAd can start a new timeout.
            adTimeoutTimer = TimerManager.Get(10).OnEnd((Timer tempTimer) => {
                StopAdTimeOut();
                //防止加载10秒不能加载也没锁住的情况
                SetAdLock(false);
            });
        }
    }

    //销毁定时器
    private void StopAdTimeOut() {
        if (adTimeoutTimer != null) {
            adTimeoutTimer.Kill();
        }
        adTimeoutTimer = null;
    }

    private void SetAdLock(bool active) {
        // Unity's overloaded bool test also treats a destroyed object as missing.
        if(adLock) {
            adLock.SetActive(active);
        }
    }

    /// <summary>
    /// eventData holds the login data as a nested JSON string; it is parsed into a new DLoginRet
    /// that replaces the stored one.
    /// </summary>
    private void OnLoginSucc(DBaseInfo baseInfo) {
        mLogined = true;
        var ret = new DLoginRet();
        JsonUtility.FromJsonOverwrite(baseInfo.eventData, ret);
        this.mDLoginRet = ret;
        if (onLoginSucc != null) {
            onLoginSucc(ret);
        }
    }

    private void OnLoginCancel() {
        if(onLoginCancel != null) {
            onLoginCancel();
        }
    }

    /// <summary>
    /// Only eventCode 1 clears the stored identity and login flag; any other code is still passed
    /// to onLogout but leaves the state as it was.
    /// </summary>
    private void OnLogout(DBaseInfo baseInfo) {
        //err code
        if(baseInfo.eventCode == 1) {
            mDLoginRet.name = null;
            mDLoginRet.openId = null;
            mDLoginRet.accessToken = null;
            mLogined = false;
        }

        if(onLogout != null) {
            onLogout(baseInfo.eventCode);
        }
    }

    /// <summary>
    /// The event's eventData supplies the url, token and form, which are posted as the fields
    /// authtoken and form. Only a successful HTTP reply is passed back to Java, so a failed request
    /// sends nothing back.
    /// </summary>
    private void CheckAccessToken(DBaseInfo baseInfo) {
        var checkTokenPostInfo = new DLoginPostInfo();
        JsonUtility.FromJsonOverwrite(baseInfo.eventData, checkTokenPostInfo);

        var dict = new Dictionary<string, object>();
        dict.Add("url", checkTokenPostInfo.url);
        dict.Add("authtoken", checkTokenPostInfo.accessToken);
        dict.Add("form", checkTokenPostInfo.form);

        MonoSingleton<DNetworkManager>.Instance.Request(dict, (bool isErr, string json) => {
            if (!isErr) {
                jo.Call("onAccountCheckComplete", json);
            }
        });
    }

    private void OnLoginFail() {
        if(onLoginFail != null) {
            onLoginFail();
        }
    }

    private void OnExitCancel() {
        if(onExitCancel != null) {
            onExitCancel();
        }
    }

    private void OnExitConfirm() {
        if(onExitConfirm != null) {
            onExitConfirm();
        }
    }

    private void OnPaySucc() {
        if(onPaySucc != null) {
            onPaySucc();
        }
    }

    private void OnPayFail(string msg) {
        if(onPayFail != null) {
            onPayFail(msg);
        }
    }

    private void OnInitAdSucc() {
        // Marks ads ready and calls ShowVideoAd again, which now goes straight to the show call.
        mIsInitAd = true;
        ShowVideoAd();
    }

    /// <summary>
    /// Each ad outcome handler stops both timers and hides the overlay, so the next ShowVideoAd
    /// starts from a clean state.
    /// </summary>
    private void OnInitAdFail(string msg) {
        StopAdTimeOut();
        StopAdTimer();
        SetAdLock(false);
        ShowMsg(msg);
    }

    private void OnShowVideoAdFailed(string msg) {
        StopAdTimeOut();
        StopAdTimer();
        SetAdLock(false);
        if(onShowVideoAdFailed != null) {
            onShowVideoAdFailed(msg);
        }
    }

    private void OnVideoAdClose(DBaseInfo baseInfo) {
        StopAdTimeOut();
        StopAdTimer();
        SetAdLock(false);
        if(onVideoAdClose != null) {
            var dAdInfo = new DAdInfo();
            // The ad details are parsed only when a listener is set.
            JsonUtility.FromJsonOverwrite(baseInfo.eventData, dAdInfo);
            onVideoAdClose(dAdInfo);
        }
    }
}

public class DAdInfo {
    public string adChannel;
    public string sceneId;
    public string advertiser;
    public bool couldReward;
}

/// <summary>
/// Envelope of every SDK event. eventData carries a nested JSON string that each handler parses
/// again into its own type, and eventCode is read only on logout.
/// </summary>
[Serializable]
public class DBaseInfo {
    public string channelId;
    public string channel;
    public string eventName;
    public string eventData;
    public int eventCode;
}

[Serializable]
public class DLoginRet {
    public string name;
    public string openId;
    public string accessToken;
}

/// <summary>
/// Serialized whole to JSON for the Java payByProduct call; transNo and accessKey stay unset unless
/// the order server filled them.
/// </summary>
[Serializable]
public class DProductInfo {
    public string productId;
    public string productName;
    public string productDes;
    public string transNo; //交易订单号
    public string accessKey;
    public string productPrice;
    //1：微信,2：支付宝
    public int payType;
}

/// <summary>
/// Filled from a checkAccessToken event; form is posted as one string field and is not split up.
/// </summary>
[Serializable]
public class DLoginPostInfo {
    public string url;
    public string accessToken;
    public string form;
}
