// Stand-in for the Together TGSDK ad service (not rebuilt): ads are always ready; a shown ad plays to its end and reports show, complete, reward and close through the callbacks the game set.
using System;
using StandIn;

namespace Together
{
    public static class TGSDK
    {
        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string> CPAdLoadedCallback;
        public static Action<string> VideoAdLoadedCallback;
        public static Action<string> AdShowSuccessCallback;
        public static Action<string> AdShowFailedCallback;
        public static Action<string> AdCompleteCallback;
        public static Action<string> AdCloseCallback;
        public static Action<string> AdClickCallback;
        public static Action<string> AdRewardSuccessCallback;
        public static Action<string> AdRewardFailedCallback;

        public static void Initialize(string appId)
        {
        }

        public static void PreloadAd()
        {
            Device.Post(() =>
            {
                PreloadAdSuccessCallback?.Invoke("preloaded");
                VideoAdLoadedCallback?.Invoke("video loaded");
            });
        }

        public static bool CouldShowAd(string sceneId)
        {
            return true;
        }

        public static void ShowAd(string sceneId)
        {
            Device.Post(() =>
            {
                AdShowSuccessCallback?.Invoke(sceneId);
                AdCompleteCallback?.Invoke(sceneId);
                AdRewardSuccessCallback?.Invoke(sceneId);
                AdCloseCallback?.Invoke(sceneId);
            });
        }
    }
}
