using System.Collections.Generic;
using UnityEngine;

namespace ByteDance.Union
{
    public enum DownloadType
    {
        /// <summary>
        /// 下载不弹窗
        /// </summary>
        DownloadTypeNoPopup = 0,
        /// <summary>
        /// 下载弹窗
        /// </summary>
        DownloadTypePopup = 1,
    }

    public enum SplashButtonType
    {
        FullScreen = 1,
        DownloadBar = 2,
    }

    public interface IBUSlotABManagerListener
    {
        void onComplete(string slotId, AdSlotType type, int errorCode, string errorMsg);
    }

    public interface IInteractionAdInteractionListener
    {
        void OnAdClicked();
        void OnAdShow();
        void OnAdDismiss();
        void onAdRemoved();
    }

    public interface IInteractionAdListener
    {
        void OnError(int code, string message);
        void OnInteractionAdLoad(InteractionAd ad);
    }

    public interface ISplashAdListener
    {
        void OnError(int code, string message);

        void OnSplashAdLoad( BUSplashAd ad );

        void OnTimeout();
    }

    public interface IFeedAdListener
    {
        void OnError(int code, string message);

        void OnFeedAdLoad(IList<FeedAd> ads);
    }

    public interface INativeAdListener
    {
        void OnError(int code, string message);

        void OnNativeAdLoad(AndroidJavaObject list, NativeAd ad);
    }

    public interface IExpressAdListener
    {
        void OnError(int code, string message);

        void OnExpressAdLoad(List<ExpressAd> ads);
    }

    public interface IBannerAdInteractionListener
    {
        void OnAdClicked(int type);

        void OnAdShow(int type);
    }

    public interface IBannerAdListener
    {
        void OnError(int code, string message);

        void OnBannerAdLoad(BannerAd ad);
    }

    public interface IDislikeInteractionListener
    {
        void OnSelected(int index, string value, bool enforce);

        void OnCancel();

        void OnShow();
    }

    public interface IDrawFeedAdListener
    {
        void OnError(int code, string message);

        void OnDrawFeedAdLoad(IList<DrawFeedAd> ads);
    }

    public enum AdLoadType {
        Unknown = -1,
        PreLoad = 1,
        Load = 3,
    }

    public enum AdOrientation
    {
        Vertical = 0,
        Horizontal  = 1,
    }

    public enum AdSlotType {
        Banner = 0,
        InteractionAd = 1,
        Splash = 2,
        CachedSplash = 3,
        Feed = 4,
        RewardVideo = 5,
        FullScreenVideo = 6,
        DrawFeed = 7,
        UNKOWN = 8,
    }
}
