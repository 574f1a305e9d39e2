// Stand-in for UnityEngine's Android bridge (AndroidJavaClass / AndroidJavaObject) in front of the channel SDK (not rebuilt): the activity answers as the device would, by UnitySendMessage("RootManager", "OnDSDKMsg", json) on the next frame.
using System.Collections.Generic;
using Newtonsoft.Json;
using StandIn;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // The channel SDK's manifest meta-data; a trade URL sends payments through the order server.
        static readonly Dictionary<string, string> metaData = new Dictionary<string, string>
        {
            { "channelId", "standin" },
            { "channel", "standin" },
            { "isToLoginForPay", "no" },
            { "tradeUrl", "https://pay.example/game/index.php/ajaxgateway/index" },
        };

        public void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "login":
                    Send("onLoginSucc", JsonConvert.SerializeObject(new { name = "Player", openId = "standin-open-id", accessToken = "standin-token" }), 0);
                    break;
                case "logout":
                    Send("onLogout", string.Empty, 1);
                    break;
                case "exit":
                    Send("onExitConfirm", string.Empty, 0);
                    break;
                case "payByProduct":
                    Send("onPayFail", "支付未完成", 0); // billing always answers unpaid
                    break;
                case "initAd":
                    Send("onInitAdSucc", string.Empty, 0);
                    break;
                case "showVideoAd":
                    Send("onVideoAdClose", JsonConvert.SerializeObject(new { adChannel = "standin", sceneId = "standin", advertiser = "standin", couldReward = true }), 0);
                    break;
                case "showToast":
                    Debug.Log("[toast] " + args[0]);
                    break;
            }
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getMetaDataValue" && metaData.TryGetValue((string)args[0], out string value))
            {
                return (T)(object)value;
            }
            return default(T);
        }

        static void Send(string eventName, string eventData, int eventCode)
        {
            string json = JsonConvert.SerializeObject(new
            {
                channelId = metaData["channelId"],
                channel = metaData["channel"],
                eventName,
                eventData,
                eventCode,
            });
            Device.Post(() =>
            {
                GameObject go = GameObject.Find("RootManager");
                if (go != null)
                {
                    go.SendMessage("OnDSDKMsg", json);
                }
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        // UnityPlayer.currentActivity: the channel SDK's activity.
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject();
        }
    }
}

namespace UnityEngine.Android
{
    // Only the namespace is imported (u3d_aas); no permission is asked for.
    internal static class Anchor { }
}
