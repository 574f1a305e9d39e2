// Stand-ins for service namespaces the game imports but uses nothing from: Unity IAP (billing always unpaid), Google Play Games, Unity Standard Assets (image effects, cross-platform input).
namespace UnityEngine.Purchasing
{
    internal static class Anchor { }
}

namespace GooglePlayGames.BasicApi
{
    internal static class Anchor { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    internal static class Anchor { }
}

namespace UnityStandardAssets.ImageEffects
{
    internal static class Anchor { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    internal static class Anchor { }
}
