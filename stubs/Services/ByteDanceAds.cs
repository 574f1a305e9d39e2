// Stand-in for the ByteDance (Pangle) Union ad objects (ad SDK, not rebuilt): only the types the listener interfaces in ByteDanceUnion.cs name; no ad is loaded through them.
namespace ByteDance.Union
{
    public sealed class InteractionAd
    {
    }

    public sealed class BUSplashAd
    {
    }

    public sealed class FeedAd
    {
    }

    public sealed class NativeAd
    {
    }

    public sealed class ExpressAd
    {
    }

    public sealed class BannerAd
    {
    }

    public sealed class DrawFeedAd
    {
    }
}
