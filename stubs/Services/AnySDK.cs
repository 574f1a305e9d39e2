// Stand-in for the AnySDK channel framework (ads and user system; not rebuilt): a shown ad plays to its end and reports reward through the listener the game set (none can be shown without the network); exit/logout are acknowledged.
using System.Collections.Generic;
using Newtonsoft.Json;
using StandIn;
using UnityEngine;

namespace anysdk
{
    public struct AnySDKParam
    {
        string value;

        public AnySDKParam(string value)
        {
            this.value = value;
        }
    }

    public static class AnySDKUtil
    {
        // The stand-in's messages are {"code": "...", "msg": "..."}.
        public static Dictionary<string, string> stringToDictionary(string msg)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(msg);
        }
    }

    // The game object and method the SDK reports to (UnitySendMessage on a device).
    internal sealed class AnySDKListener
    {
        MonoBehaviour target;
        string method;

        internal void Set(MonoBehaviour target, string method)
        {
            this.target = target;
            this.method = method;
        }

        internal void Send(int code, string msg)
        {
            string text = JsonConvert.SerializeObject(new Dictionary<string, string> { { "code", code.ToString() }, { "msg", msg } });
            Device.Post(() =>
            {
                if (target)
                {
                    target.gameObject.SendMessage(method, text);
                }
            });
        }
    }

    public class AnySDK
    {
        static readonly AnySDK instance = new AnySDK();

        public static AnySDK getInstance()
        {
            return instance;
        }

        public string getChannelId()
        {
            return "standin";
        }
    }

    public class AnySDKAds
    {
        public const int AdsLoadContentDone = 0;
        public const int AdsLoadContentError = 1;
        public const int AdsStarted = 2;
        public const int AdsStopped = 3;
        public const int AdsPaused = 4;
        public const int AdsResumed = 5;
        public const int AdsContentAdded = 6;
        public const int AdsPlayerClosed = 7;
        public const int AdsPlayerError = 8;
        public const int AdsRewardSucceed = 9;
        public const int AdsCloseSucceed = 10;

        static readonly AnySDKAds instance = new AnySDKAds();
        readonly AnySDKListener listener = new AnySDKListener();

        public static AnySDKAds getInstance()
        {
            return instance;
        }

        public void setListener(MonoBehaviour target, string method)
        {
            listener.Set(target, method);
        }

        public bool callBoolFuncWithParam(string function, AnySDKParam param)
        {
            return function == "couldShowAd" && Application.internetReachability != NetworkReachability.NotReachable; // no ad without the network
        }

        public void callFuncWithParam(string function, AnySDKParam param)
        {
            Answer(function);
        }

        public void callFuncWithParam(string function, List<AnySDKParam> param)
        {
            Answer(function);
        }

        void Answer(string function)
        {
            if (function == "preloadAd")
            {
                listener.Send(AdsLoadContentDone, "loaded");
            }
            else if (function == "showAd")
            {
                listener.Send(AdsStarted, "started");
                listener.Send(AdsStopped, "played to the end");
                listener.Send(AdsRewardSucceed, "reward");
                listener.Send(AdsPlayerClosed, "closed");
            }
        }
    }

    public class AnySDKUser
    {
        static readonly AnySDKUser instance = new AnySDKUser();
        readonly AnySDKListener listener = new AnySDKListener();

        public static AnySDKUser getInstance()
        {
            return instance;
        }

        public void setListener(MonoBehaviour target, string method)
        {
            listener.Set(target, method);
        }

        public bool isFunctionSupported(string function)
        {
            return function == "exit" || function == "logout";
        }

        public void callFuncWithParam(string function, List<AnySDKParam> param)
        {
            if (isFunctionSupported(function))
            {
                listener.Send(0, function);
            }
        }
    }
}
